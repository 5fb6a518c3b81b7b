/*
 * Places several words into the grid, each as a chain of neighbouring blank cells, using the same
 * random-start-then-walk placement as the single-word action. Cells are GameObjects in a PlayMaker
 * HashTable proxy under "row_col" keys, each with a UILabel on its first child. Words are placed
 * in array order. When one word runs out of its attempt budget, notSolvedEvent is sent, every cell
 * is reset to blank, and placement restarts from the first word. OnEnter binds the proxy, runs the
 * placement and finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Insert Words Into Grid")]
	[ActionCategory("WordBridge")]
	public class WordBridgeInsertWords : HashTableActions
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
		public FsmString[] wordsToInsert;

		[RequiredField]
		public FsmString blank;

		[RequiredField]
		public FsmInt iterations;
		
		[ActionSection("Result")]
		
		public FsmString storeSolve;
		
		[UIHint(UIHint.FsmEvent)]
		public FsmEvent notSolvedEvent;
		
		private string key;
		private string wordToInsert;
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
		/// <summary>
		/// Counts the words started. It starts at 0 on each entry and is set back to 0 after a
		/// failed word so the outer loop restarts at the first word.
		/// </summary>
		private int m;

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
			Finish();
		}	

		public void DoWordBridgeInsertWord(){
			if( !isProxyValid() )
				return;

			// n counts word passes, including those repeated after a restart; nothing resets it
			// within a run.
			int n = 0;
			m = 0;

			// m is raised before indexing, so the loop reads index m-1: with three words, m goes
			// 1, 2, 3 for indices 0, 1, 2, and then 3 <= 2 ends the loop.
			while (m <= wordsToInsert.Length - 1) {
				m = m+1;
				wordToInsert = wordsToInsert[m-1].Value;
				int indexWordToInsert = 0;
				// check counts neighbour attempts for this word only, so each word gets the full
				// iterations budget.
				int check = 0;
				
				while(true){
					letter = wordToInsert.Substring(indexWordToInsert,1);
					currRow = UnityEngine.Random.Range(0,numberOfRows.Value);
					currCol = UnityEngine.Random.Range(0,numberOfCols.Value);
					key = currRow.ToString() + "_" + currCol.ToString();
					cell = (this.proxy.hashTable[key]) as GameObject;
					cellChild= cell.transform.GetChild(0);
					UILabel lbl= cellChild.GetComponent<UILabel>();
					checkLetter = lbl.text;
					if(checkLetter == blank.Value){
						lbl.text = letter;
						
						// Overwrites the previous word's path on every new word.
						solve =  currRow + "_" + currCol;
						
						indexWordToInsert = indexWordToInsert + 1;
						break;
					}
				}

				while (indexWordToInsert <= wordToInsert.Length-1){
					letter = wordToInsert.Substring(indexWordToInsert,1);
					checkCurrRow = currRow;
					checkCurrCol = currCol;
					
					// Same eight offsets as the single-word action, since Range(1,9) yields 1 to
					// 8.
					dir = UnityEngine.Random.Range(1,9);
					switch (dir){
					case 1:
						checkCurrCol = checkCurrCol-1;
						break;
					case 2:
						checkCurrCol = checkCurrCol+1;
						break;
					case 3:
						checkCurrRow = checkCurrRow+1;
						break;
					case 4:
						checkCurrRow = checkCurrRow-1;
						break;
					case 5:
						checkCurrCol = checkCurrCol-1;
						checkCurrRow = checkCurrRow-1;
						break;
					case 6:
						checkCurrCol = checkCurrCol+1;
						checkCurrRow = checkCurrRow-1;
						break;
					case 7:
						checkCurrCol = checkCurrCol-1;
						checkCurrRow = checkCurrRow+1;
						break;
					case 8:
						checkCurrCol = checkCurrCol+1;
						checkCurrRow = checkCurrRow+1;
						break;

					default:
						checkCurrCol = checkCurrCol-1;
						break;
					}
					
					// Off-grid candidates are skipped but still count toward check.
					if(checkCurrRow <= numberOfRows.Value - 1 &&  checkCurrCol <= numberOfCols.Value - 1 && checkCurrRow >= 0 &&  checkCurrCol >= 0 ){
						key = checkCurrRow.ToString() + "_" + checkCurrCol.ToString();
						cell = (this.proxy.hashTable[key]) as GameObject;
						cellChild= cell.transform.GetChild(0);
						UILabel lbl= cellChild.GetComponent<UILabel>();
						if(lbl.text == blank.Value){
							lbl.text = letter;
							currRow = checkCurrRow;
							currCol = checkCurrCol;
							solve = solve + ";" + currRow + "_" + currCol;
							
							indexWordToInsert = indexWordToInsert + 1;
						}
					}

					check = check + 1;
					if (check > iterations.Value){
						Fsm.Event(notSolvedEvent);
						// Clears every cell, as WordBridgeResetGrid does, so the retry from the
						// first word starts on an empty grid instead of around earlier words'
						// letters.
						for (int j =0; j < numberOfRows.Value; j++){
							for (int k =0; k < numberOfCols.Value; k++){
								key = j.ToString() + "_" + k.ToString();
								cell = (this.proxy.hashTable[key]) as GameObject;
								cellChild= cell.transform.GetChild(0);
								UILabel lbl= cellChild.GetComponent<UILabel>();
								lbl.text = blank.Value;
							}
						}
						m= 0 ;
						
						break;
					}
					
				}

				n= n + 1;
				// Once n passes 10, each further pass logs and sends notSolvedEvent again; this
				// check does not leave the loop.
				if (n > 10){
					Debug.Log("solve not found");
					Fsm.Event(notSolvedEvent);
				}
				
			}
			// Holds the last word's path, as "r_c;r_c;...".
			storeSolve.Value = solve;
			Finish();
		}
		}
}
