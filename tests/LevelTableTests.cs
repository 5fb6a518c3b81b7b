/*
 * Checks the level row and table on a reset engine. A row built from fourteen strings trims text,
 * parses numbers and serves its thirteen columns by index or by name, and the table component
 * finds rows by ID.
 */
using Google2u;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTableTests
{
	public LevelTableTests()
	{
		EngineHost.Reset();
	}

	static Sheet1Row Row(string grid)
	{
		// Column 0 is the name and 1 the grid; the five numbers take columns 2 to 6 and the six
		// words 7 to 12, so index 13 is one past the end.
		return new Sheet1Row("1_1_1_1", " Pets ", grid, "1", "2", "3", "4", "5", " CAT ", "DOG", "", "", "", "");
	}

	[Fact]
	public void RowTrimsTextParsesNumbersAndGivesItsColumns()
	{
		Sheet1Row row = Row(" 1,200 ");
		Assert.Equal(1200, row._grid);
		Assert.Equal("Pets", row[0]);
		Assert.Equal("1200", row.GetStringDataByIndex(1));
		Assert.Equal("5", row[6]);
		Assert.Equal("CAT", row.GetStringData("_word1"));
		Assert.Equal("Pets", row.GetStringData("_name"));
		Assert.StartsWith("{_name : Pets} {_grid : 1200} {_lang_id : 1} ", row.ToString());
		Assert.EndsWith("{_word1 : CAT} {_word2 : DOG} {_word3 : } {_word4 : } {_word5 : } {_word6 : } ", row.ToString());
	}

	[Fact]
	public void UnparsableNumberIsLoggedAndStaysZero()
	{
		Assert.Equal(0, Row("six")._grid);
		Assert.Contains("Error: Failed To Convert _grid string: six to int", EngineHost.Log);
	}

	[Fact]
	public void UnknownColumnOrIndexGivesEmpty()
	{
		Sheet1Row row = Row("6");
		Assert.Equal("", row.GetStringData("_word7"));
		Assert.Equal("", row[-1]);
		Assert.Equal("", row[13]);
	}

	[Fact]
	public void TableFindsRowsById()
	{
		Sheet1 table = new GameObject("database").AddComponent<Sheet1>();
		Assert.Same(table.Rows[2], table.GetRow(table.rowNames[2]));
		Assert.Equal(table.Rows.Count, table.rowNames.Count);
		Assert.Null(table.GetRow("9_9_9_9"));
	}
}
