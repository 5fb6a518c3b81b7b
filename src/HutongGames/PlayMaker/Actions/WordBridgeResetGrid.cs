/*
 * Resets a grid by writing the blank text into the UILabel of every cell, where cells are
 * GameObjects in a PlayMaker HashTable proxy under "row_col" keys. OnEnter binds the proxy first
 * and finishes whether or not binding succeeded.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Resets a Grid")]
	[ActionCategory("WordBridge")]
	public class WordBridgeResetGrid : HashTableActions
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
		public FsmString blank;

		private string key;
		private GameObject cell;
		private Transform cellChild;
		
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
				DoWordBridgeResetGrid ();
			}
			Finish();
		}

		public void DoWordBridgeResetGrid(){
			if( !isProxyValid() )
				return;
		
			// Visits keys 0_0 through (rows-1)_(cols-1), so a 2 by 3 grid covers six cells, and
			// each of these keys must be present in the table.
			for (int j =0; j < numberOfRows.Value; j++){
				for (int k =0; k < numberOfCols.Value; k++){
					key = j.ToString() + "_" + k.ToString();
					cell = (this.proxy.hashTable[key]) as GameObject;
					cellChild= cell.transform.GetChild(0);
					UILabel lbl= cellChild.GetComponent<UILabel>();
					lbl.text = blank.Value;
				}
			}
		}

	}
}
