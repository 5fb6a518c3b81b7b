/*
 * Reads the Sheet1 component from a game object and stores its row count in an FSM integer,
 * finishing in the same frame it enters.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Google2u")]
	[Tooltip("Gets the specified entry in the Sheet1 Database By Index.")]
	public class GetSheet1Count : FsmStateAction
	{
		[RequiredField]
		[Tooltip("The object that contains the Sheet1 database.")]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;
		
		[Tooltip("Row Count of the database.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt rowCount;
		
		public override void Reset()
		{
			databaseObj = null;
			rowCount = null;
		}
		
		public override void OnEnter()
		{
			
			if ( databaseObj != null 
			    && rowCount != null)
			{
				Google2u.Sheet1 database = databaseObj.Value.GetComponent<Google2u.Sheet1>();
				rowCount.Value = database.Rows.Count;
			}
			// Reached whether or not the inputs are set, so an unset input still lets the state
			// move on.
			Finish();
		}
	}
}
