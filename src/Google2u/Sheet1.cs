using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{
/// <summary>
/// The level table. Row IDs are language_pack_category_level; rowNames holds each row's ID in the
/// same order as Rows.
/// </summary>
public class Sheet1 : MonoBehaviour
{
	public List<string> rowNames = new List<string> { "1_1_1_1", "1_1_1_2", "1_1_1_3", "1_1_1_4", "1_1_1_5" };
	public List<Sheet1Row> Rows = new List<Sheet1Row>
	{
		new Sheet1Row("1_1_1_1", "Pets", "6", "1", "1", "1", "1", "1", "CAT", "DOG", "", "", "", ""),
		new Sheet1Row("1_1_1_2", "Farm", "6", "1", "1", "1", "2", "2", "COW", "PIG", "HEN", "", "", ""),
		new Sheet1Row("1_1_1_3", "Fruit", "6", "1", "1", "1", "3", "3", "APPLE", "PEAR", "LIME", "", "", ""),
		new Sheet1Row("1_1_1_4", "Colours", "6", "1", "1", "1", "4", "1", "RED", "BLUE", "GREEN", "PINK", "", ""),
		new Sheet1Row("1_1_1_5", "Weather", "6", "1", "1", "1", "5", "2", "RAIN", "SNOW", "WIND", "SUN", "FOG", "")
	};

	public Sheet1Row GetRow(string rowID)
	{
		int index = rowNames.IndexOf(rowID);
		return index < 0 ? null : Rows[index];
	}
}
}
