/*
 * Looks up one Sheet1 row by its name and copies its columns into whichever FSM variables are
 * bound. OnEnter fetches the Sheet1 component from the database object, asks it for the named row,
 * then writes each column only to an output that is assigned, leaving unbound ones untouched. The
 * action finishes in the frame it enters, whether or not a lookup happened.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Google2u")]
	[Tooltip("Gets the specified entry in the Sheet1 Database.")]
	public class GetSheet1DataByID : FsmStateAction
	{
		[Tooltip("The object that contains the Sheet1 database.")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;
		
		[Tooltip("Row name of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmString rowName;
		
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _name;

		[Tooltip("Store the _grid in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _grid;

		[Tooltip("Store the _lang_id in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _lang_id;

		[Tooltip("Store the _pack_id in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _pack_id;

		[Tooltip("Store the _cat_id in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _cat_id;

		[Tooltip("Store the _level_id in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _level_id;

		[Tooltip("Store the _color_id in a int variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmInt _color_id;

		[Tooltip("Store the _word1 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word1;

		[Tooltip("Store the _word2 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word2;

		[Tooltip("Store the _word3 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word3;

		[Tooltip("Store the _word4 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word4;

		[Tooltip("Store the _word5 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word5;

		[Tooltip("Store the _word6 in a string variable.")]
		[UIHint(UIHint.Variable)]				
		public FsmString _word6;		
		
		/// <summary>
		/// Clears every binding, so each output starts unassigned and is skipped in OnEnter until
		/// it is set.
		/// </summary>
		public override void Reset()
		{
			databaseObj = null;
			rowName = null;
			_name = null;
			_grid = null;
			_lang_id = null;
			_pack_id = null;
			_cat_id = null;
			_level_id = null;
			_color_id = null;
			_word1 = null;
			_word2 = null;
			_word3 = null;
			_word4 = null;
			_word5 = null;
			_word6 = null;
		}
		
		public override void OnEnter()
		{
			// A missing or empty row name skips the lookup entirely: no output is written and the
			// action just finishes.
			if ( databaseObj != null 
			    && rowName != null &&
			    rowName.Value != string.Empty)
			{
				Google2u.Sheet1 database = databaseObj.Value.GetComponent<Google2u.Sheet1>();
				// Unlike the by-index action, rowName is an input here and the row is found by
				// name, not position.
				Google2u.Sheet1Row row =  database.GetRow(rowName.Value);

				// Each output is checked on its own, so binding only some variables copies only
				// those columns; for example, with only _word1 bound, just that string is written.
				if(_name != null)
				{
					_name.Value = row._name;
				}
				if(_grid != null)
				{
					_grid.Value = row._grid;
				}
				if(_lang_id != null)
				{
					_lang_id.Value = row._lang_id;
				}
				if(_pack_id != null)
				{
					_pack_id.Value = row._pack_id;
				}
				if(_cat_id != null)
				{
					_cat_id.Value = row._cat_id;
				}
				if(_level_id != null)
				{
					_level_id.Value = row._level_id;
				}
				if(_color_id != null)
				{
					_color_id.Value = row._color_id;
				}
				if(_word1 != null)
				{
					_word1.Value = row._word1;
				}
				if(_word2 != null)
				{
					_word2.Value = row._word2;
				}
				if(_word3 != null)
				{
					_word3.Value = row._word3;
				}
				if(_word4 != null)
				{
					_word4.Value = row._word4;
				}
				if(_word5 != null)
				{
					_word5.Value = row._word5;
				}
				if(_word6 != null)
				{
					_word6.Value = row._word6;
				}
			}
			// Called on every path, so the state never waits on this action.
			Finish();
		}
	}
}
