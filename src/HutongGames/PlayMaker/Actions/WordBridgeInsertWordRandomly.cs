/*
 * Scatters the letters of one word over random blank cells of a grid. The cells are GameObjects in
 * a PlayMaker HashTable proxy under "row_col" keys, each with a UILabel on its first child. Unlike
 * the path actions, consecutive letters need not be adjacent. The chosen cells are recorded in
 * order in storeSolve.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("WordBridge")]
	[Tooltip("Insert Word Into Grid at Random Positions")]
	public class WordBridgeInsertWordRandomly : HashTableActions
	{
		[ActionSection("Set up")]

		[Tooltip("The gameObject with the PlayMaker HashTable Proxy component")]
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		[Tooltip("Author defined Reference of the PlayMaker HashTable Proxy component ( necessary if several component coexists on the same GameObject")]
		public FsmString reference;
		
		[RequiredField]
		public FsmInt numberOfRows;
		
		[RequiredField]
		public FsmInt numberOfCols;
		
		[RequiredField]
		public FsmString wordToInsert;
		
		[RequiredField]
		public FsmString blank;
		
		[ActionSection("Result")]
		public FsmString storeSolve;
		
		private string key;
		
		private GameObject cell;
		private Transform cellChild;
		private string solve = string.Empty;
		private string letter;
		private string checkLetter;
		private int currRow;
		private int currCol;
		private int checkCurrRow;
		private int checkCurrCol;
		private int dir;
		
		public override void Reset()
		{
			gameObject = null;
			reference = null;
			key = null;
		}
		
		public override void OnEnter()
		{
			if( SetUpHashTableProxyPointer (Fsm.GetOwnerDefaultTarget (gameObject), reference.Value) )
			{
				DoWordBridgeInsertWord ();
			}
		}
		
		public void DoWordBridgeInsertWord(){
			if( !isProxyValid() )
				return;

			int indexWordToInsert = 0;
			// Cleared on each run because the loop below appends to solve rather than overwriting
			// it.
			solve = string.Empty;

			// Loops until every letter is placed, with no attempt limit, so the grid needs at
			// least as many blank cells as letters.
			while (indexWordToInsert <= wordToInsert.Value.Length-1) {
				letter = wordToInsert.Value.Substring (indexWordToInsert, 1);
				// A non-blank draw is simply redrawn without advancing the index, so each letter
				// lands on a cell that showed the blank text.
				currRow = UnityEngine.Random.Range (0, numberOfRows.Value);
				currCol = UnityEngine.Random.Range (0, numberOfCols.Value);
				key = currRow.ToString () + "_" + currCol.ToString ();
				cell = (this.proxy.hashTable [key]) as GameObject;
				cellChild = cell.transform.GetChild (0);
				UILabel lbl = cellChild.GetComponent<UILabel> ();
				checkLetter = lbl.text;
				if (checkLetter == blank.Value) {
					lbl.text = letter;

					// A three-letter word placed at 0_1, 2_2 and 1_0 yields "0_1;2_2;1_0;", with a
					// trailing semicolon, unlike the path actions.
					solve = solve + currRow + "_" + currCol + ";";
					indexWordToInsert++;
				}
			}
				storeSolve.Value = solve;
				Finish();
		}
		
	}
}
