/*
 * Represents one parsed spreadsheet row, holding a name, six integer ids and six words, all filled
 * from raw strings in the constructor. Values are read back as strings either by column position,
 * through the indexer and GetStringDataByIndex, or by column name, through GetStringData.
 * Positions 0 to 12 follow the field order, and Length and the dx table use the same order.
 * ToString writes out every field for logging.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Google2u
{
[System.Serializable]
public class Sheet1Row : IGoogle2uRow
{
	public string _name;
	public int _grid;
	public int _lang_id;
	public int _pack_id;
	public int _cat_id;
	public int _level_id;
	public int _color_id;
	public string _word1;
	public string _word2;
	public string _word3;
	public string _word4;
	public string _word5;
	public string _word6;

	/// <summary>
	/// Each numeric string is parsed with NumberStyles.Any and the invariant culture, so "1,000"
	/// becomes 1000 and " 7 " becomes 7. On failure an error is logged and the field keeps its
	/// default 0, so bad numbers never stop construction. String columns are trimmed of surrounding
	/// whitespace.
	/// </summary>
	public Sheet1Row( string __ID, string __name,  string __grid,  string __lang_id,  string __pack_id,  string __cat_id,  string __level_id,  string __color_id,  string __word1,  string __word2,  string __word3,  string __word4,  string __word5,  string __word6 )
	{
		_name = __name.Trim();

		int _grid_temp = 0;
		if ( int.TryParse( __grid, NumberStyles.Any, CultureInfo.InvariantCulture, out _grid_temp ) )
		{
			this._grid = _grid_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _grid string: " + __grid + " to int" );
		}

		int _lang_id_temp = 0;
		if ( int.TryParse( __lang_id, NumberStyles.Any, CultureInfo.InvariantCulture, out _lang_id_temp ) )
		{
			this._lang_id = _lang_id_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _lang_id string: " + __lang_id + " to int" );
		}

		int _pack_id_temp = 0;
		if ( int.TryParse( __pack_id, NumberStyles.Any, CultureInfo.InvariantCulture, out _pack_id_temp ) )
		{
			this._pack_id = _pack_id_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _pack_id string: " + __pack_id + " to int" );
		}

		int _cat_id_temp = 0;
		if ( int.TryParse( __cat_id, NumberStyles.Any, CultureInfo.InvariantCulture, out _cat_id_temp ) )
		{
			this._cat_id = _cat_id_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _cat_id string: " + __cat_id + " to int" );
		}

		int _level_id_temp = 0;
		if ( int.TryParse( __level_id, NumberStyles.Any, CultureInfo.InvariantCulture, out _level_id_temp ) )
		{
			this._level_id = _level_id_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _level_id string: " + __level_id + " to int" );
		}

		int _color_id_temp = 0;
		if ( int.TryParse( __color_id, NumberStyles.Any, CultureInfo.InvariantCulture, out _color_id_temp ) )
		{
			this._color_id = _color_id_temp;
		}
		else
		{
			Debug.LogError( "Failed To Convert _color_id string: " + __color_id + " to int" );
		}
		_word1 = __word1.Trim();
		_word2 = __word2.Trim();
		_word3 = __word3.Trim();
		_word4 = __word4.Trim();
		_word5 = __word5.Trim();
		_word6 = __word6.Trim();
	}

	/// <summary>
	/// Thirteen columns, matching the indices 0 through 12 handled by GetStringDataByIndex.
	/// </summary>
	public int Length
	{
		get
		{
			return 13;
		}
	}
	public string this[int i]
	{
		get
		{
			return GetStringDataByIndex( i );
		}
	}
	/// <summary>
	/// Maps column names to the positions used by GetStringDataByIndex; "nameId" and "Key" are
	/// extra aliases for column 0, the name.
	/// </summary>
	static Dictionary<string, int> dx = new Dictionary<string, int>
	{
{"_name", 0},
{"nameId", 0},
{"_grid", 1},
{"_lang_id", 2},
{"_pack_id", 3},
{"_cat_id", 4},
{"_level_id", 5},
{"_color_id", 6},
{"_word1", 7},
{"_word2", 8},
{"_word3", 9},
{"_word4", 10},
{"_word5", 11},
{"_word6", 12},{"Key", 0}
	};

	/// <summary>
	/// An index outside 0 to 12 falls through the switch and returns an empty string instead of
	/// throwing. For example, index 2 returns _lang_id as text, such as "3".
	/// </summary>
	public string GetStringDataByIndex( int index )
	{
		string value = string.Empty;
		switch ( index )
		{
			case 0:
				value = _name.ToString();
				break;
			case 1:
				value = _grid.ToString();
				break;
			case 2:
				value = _lang_id.ToString();
				break;
			case 3:
				value = _pack_id.ToString();
				break;
			case 4:
				value = _cat_id.ToString();
				break;
			case 5:
				value = _level_id.ToString();
				break;
			case 6:
				value = _color_id.ToString();
				break;
			case 7:
				value = _word1.ToString();
				break;
			case 8:
				value = _word2.ToString();
				break;
			case 9:
				value = _word3.ToString();
				break;
			case 10:
				value = _word4.ToString();
				break;
			case 11:
				value = _word5.ToString();
				break;
			case 12:
				value = _word6.ToString();
				break;
		}

		return value;
	}

	/// <summary>
	/// Matches only the exact field names; any other name, including the dx aliases "nameId" and
	/// "Key", returns an empty string.
	/// </summary>
	public string GetStringData( string colID )
	{
		string value = string.Empty;
		switch ( colID )
		{
			case "_name":
				value = _name.ToString();
				break;
			case "_grid":
				value = _grid.ToString();
				break;
			case "_lang_id":
				value = _lang_id.ToString();
				break;
			case "_pack_id":
				value = _pack_id.ToString();
				break;
			case "_cat_id":
				value = _cat_id.ToString();
				break;
			case "_level_id":
				value = _level_id.ToString();
				break;
			case "_color_id":
				value = _color_id.ToString();
				break;
			case "_word1":
				value = _word1.ToString();
				break;
			case "_word2":
				value = _word2.ToString();
				break;
			case "_word3":
				value = _word3.ToString();
				break;
			case "_word4":
				value = _word4.ToString();
				break;
			case "_word5":
				value = _word5.ToString();
				break;
			case "_word6":
				value = _word6.ToString();
				break;
		}

		return value;
	}

	/// <summary>
	/// Produces "{field : value} " pairs in column order, each followed by a space, for example
	/// starting "{_name : X} {_grid : 4} ".
	/// </summary>
	public override string ToString()
	{
		string value = string.Empty;
		value += "{_name : " + _name.ToString() + "} ";
		value += "{_grid : " + _grid.ToString() + "} ";
		value += "{_lang_id : " + _lang_id.ToString() + "} ";
		value += "{_pack_id : " + _pack_id.ToString() + "} ";
		value += "{_cat_id : " + _cat_id.ToString() + "} ";
		value += "{_level_id : " + _level_id.ToString() + "} ";
		value += "{_color_id : " + _color_id.ToString() + "} ";
		value += "{_word1 : " + _word1.ToString() + "} ";
		value += "{_word2 : " + _word2.ToString() + "} ";
		value += "{_word3 : " + _word3.ToString() + "} ";
		value += "{_word4 : " + _word4.ToString() + "} ";
		value += "{_word5 : " + _word5.ToString() + "} ";
		value += "{_word6 : " + _word6.ToString() + "} ";
		return value;
	}
}
}
