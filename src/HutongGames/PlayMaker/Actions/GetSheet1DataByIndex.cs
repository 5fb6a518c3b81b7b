/*
 * Reads one Sheet1 row by position and copies its name and columns into whichever FSM variables
 * are bound. OnEnter fetches the Sheet1 component, wraps the requested index into the table's
 * range, then reads the row and its name at that index. Outputs that are not assigned are skipped,
 * and the action finishes in the frame it enters.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Google2u")]
	[Tooltip("Gets the specified entry in the Sheet1 Database By Index.")]
	public class GetSheet1DataByIndex : FsmStateAction
	{
        [RequiredField]
		[Tooltip("The object that contains the Sheet1 database.")]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;
		
		[Tooltip("Row index of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmInt rowIndex;
		
		/// <summary>
		/// An output here, filled from the table's row names at the same index as the row.
		/// </summary>
		[Tooltip("Row ID of the entry.")]
		[UIHint(UIHint.Variable)]				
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
		/// Clears the database, index and column bindings so each output starts unassigned and is
		/// skipped in OnEnter.
		/// </summary>
		public override void Reset()
		{
			databaseObj = null;
			rowIndex = null;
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
			// With no database or index bound, nothing is read and the action just finishes.
			if ( databaseObj != null && rowIndex != null)
			{
				Google2u.Sheet1 database = databaseObj.Value.GetComponent<Google2u.Sheet1>();
				int index = rowIndex.Value;
				// The count taken here bounds the wrapping below and both indexed reads.
				int rows = database.Rows.Count;
				// A table with no rows has no index to wrap into: every output stays as it was.
				if (rows == 0) { Finish(); return; }
				// Wraps the index into 0..rows-1 by whole table lengths, e.g. with 5 rows, -1
				// becomes 4 and 7 becomes 2.
				while (index < 0) { index += rows; }
				while (index > rows - 1) { index -= rows; }
				
				// Rows and rowNames are read at the same wrapped index, so the name written to
				// rowName belongs to this row.
				Google2u.Sheet1Row row =  database.Rows[index];
				if(rowName != null)
				{
					// Reading the name by index lets a state walk the table by position and still
					// learn each row's name.
					rowName.Value = database.rowNames[index];
				}
				// Each output is checked on its own; with only _grid bound, for example, just that
				// integer is written.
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
			// Also reached when no database or index is bound; the empty-table case finishes and
			// returns earlier, so the state never waits on this action.
			Finish();
		}
	}
}
