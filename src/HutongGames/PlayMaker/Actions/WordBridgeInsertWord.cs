/*
 * Writes one word into a grid as a chain of neighbouring cells. Cells are GameObjects held in a
 * PlayMaker HashTable proxy under "row_col" keys, and each shows its letter through a UILabel on
 * its first child. OnEnter binds the proxy, then DoWordBridgeInsertWord puts the first letter on a
 * random blank cell and walks from there, putting each next letter on a random blank neighbour.
 * The visited cells go to storeSolve as "r_c;r_c;...". If the attempt budget runs out,
 * notSolvedEvent is sent and the path placed so far is stored instead.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("WordBridge")]
	[Tooltip("Insert Word Into Grid")]
	public class WordBridgeInsertWord : HashTableActions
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

		[RequiredField]
		public FsmInt iterations;
		
		[ActionSection("Result")]
		
		public FsmString storeSolve;

		[UIHint(UIHint.FsmEvent)]
		public FsmEvent notSolvedEvent;
		
		/// <summary>
		/// Key of the cell last looked up, built as row, underscore, column; row 2 and column 5
		/// give "2_5".
		/// </summary>
		private string key;

		private GameObject cell;
		private Transform cellChild;
		private string solve = string.Empty;
		private string letter;
		private string checkLetter;
		/// <summary>
		/// Row and column of the last cell that received a letter; each next letter must land next
		/// to it.
		/// </summary>
		private int currRow;
		private int currCol;
		/// <summary>
		/// Candidate neighbour under test; it is copied into currRow and currCol only once it is
		/// accepted.
		/// </summary>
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

				// wordChar indexes the next letter to place; iter counts neighbour attempts for
				// the whole word, not per letter.
				int wordChar = 0;
				int iter = 0;

				// Draws random cells until one shows the blank text; this loop has no attempt
				// limit, so at least one blank cell must exist.
				while(true){
					letter = wordToInsert.Value.Substring(wordChar,1);
					// Integer Random.Range excludes its upper bound, so rows fall in
					// 0..numberOfRows-1, and columns likewise.
					currRow = UnityEngine.Random.Range(0,numberOfRows.Value);
					currCol = UnityEngine.Random.Range(0,numberOfCols.Value);
					key = currRow.ToString() + "_" + currCol.ToString();
					cell = (this.proxy.hashTable[key]) as GameObject;
					cellChild= cell.transform.GetChild(0);
					UILabel lbl= cellChild.GetComponent<UILabel>();
					checkLetter = lbl.text;
					if(checkLetter == blank.Value){
						lbl.text = letter;

						// Starts the path afresh, which drops any path left in solve from an
						// earlier run.
						solve =  currRow + "_" + currCol;

						wordChar = wordChar + 1;
						break;
					}
				}

				while (wordChar <= wordToInsert.Value.Length - 1){
					letter = wordToInsert.Value.Substring(wordChar,1);
					checkCurrRow = currRow;
					checkCurrCol = currCol;
					
					// Integer Range(1,9) yields 1 to 8, one per neighbouring offset: column -1,
					// column +1, row +1, row -1, then the four diagonal combinations.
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
					
					// Off-grid candidates are skipped but still use an attempt; in a 5 by 5 grid,
					// row 5 or column -1 fails here.
					if(checkCurrRow <= numberOfRows.Value - 1 &&  checkCurrCol <= numberOfCols.Value - 1 && checkCurrRow >= 0 &&  checkCurrCol >= 0 ){
						key = checkCurrRow.ToString() + "_" + checkCurrCol.ToString();
						cell = (this.proxy.hashTable[key]) as GameObject;
						cellChild= cell.transform.GetChild(0);
						UILabel lbl= cellChild.GetComponent<UILabel>();
						// An occupied neighbour leaves the path where it was, so the walk only
						// grows through blank cells and never backtracks.
						if(lbl.text == blank.Value){
							lbl.text = letter;
							currRow = checkCurrRow;
							currCol = checkCurrCol;
							solve = solve + ";" + currRow + "_" + currCol;

							wordChar = wordChar + 1;
						}
					}
					// Every pass counts, placed or not: with iterations at 30, the 31st pass ends
					// the walk.
					iter = iter + 1;
					if (iter > iterations.Value){
						// Sending the event does not return, so the partial path is still stored
						// below and Finish is called.
						Fsm.Event(notSolvedEvent);
						break;
					}
				}
				storeSolve.Value = solve;
				Finish();
		}

	}
}
