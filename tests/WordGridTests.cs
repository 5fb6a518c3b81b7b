/*
 * Exercises the PlayMaker actions that place words into a grid of text cells, and the actions that
 * read rows from a Sheet1 table component. The constructor resets the host and creates a database
 * object that carries Sheet1. Grid tests build a blank grid, enter an action whose fields a setup
 * lambda fills, and then read the cells back together with storeSolve. Path parses storeSolve as
 * "row_col;" coordinates, and AssertNeighbourPath and HoldsAlongNeighbours check that consecutive
 * letters sit on neighbouring cells, including diagonals. Because placement is random, the tests
 * pick grid shapes where the outcome is certain or loop until the wanted case appears.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Google2u;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class WordGridTests
{
	/// <summary>
	/// The table object the sheet-action tests read; the grid tests ignore it.
	/// </summary>
	readonly GameObject database;

	public WordGridTests()
	{
		EngineHost.Reset();
		database = new GameObject("database");
		database.AddComponent<Sheet1>();
	}

	/// <summary>
	/// ResetGrid blanks every cell to "-", so word placement starts on an empty grid.
	/// </summary>
	static GameObject BlankGrid(int rows, int cols)
	{
		GameObject grid = Scenes.Grid(rows, cols);
		Scenes.ResetGrid(grid, rows, cols);
		return grid;
	}

	/// <summary>
	/// The lambda fills the action's fields before Scenes.Enter enters it; iterations is passed
	/// straight through as the action's attempt limit.
	/// </summary>
	static WordBridgeInsertWord InsertWord(GameObject grid, int rows, int cols, string word, int iterations)
	{
		return Scenes.Enter<WordBridgeInsertWord>(grid, a =>
		{
			Scenes.GridFields(rows, cols, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordToInsert = Scenes.Text(word);
			a.iterations = iterations;
			a.storeSolve = new FsmString();
			// The event the action sends when the word could not be placed.
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
	}

	static WordBridgeInsertWords InsertWords(GameObject grid, int rows, int cols, string[] words, int iterations)
	{
		return Scenes.Enter<WordBridgeInsertWords>(grid, a =>
		{
			Scenes.GridFields(rows, cols, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordsToInsert = words.Select(Scenes.Text).ToArray();
			a.iterations = iterations;
			a.storeSolve = new FsmString();
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
	}

	static WordBridgeInsertWordRandomly InsertWordRandomly(GameObject grid, int rows, int cols, string word)
	{
		return Scenes.Enter<WordBridgeInsertWordRandomly>(grid, a =>
		{
			Scenes.GridFields(rows, cols, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordToInsert = Scenes.Text(word);
			a.storeSolve = new FsmString();
		});
	}

	/// <summary>
	/// Blanks ("-") and spaces are not letters, so this counts only the placed letters.
	/// </summary>
	static int Letters(GameObject grid, int rows, int cols)
	{
		return Scenes.Lines(grid, rows, cols).Sum(line => line.Count(char.IsLetter));
	}

	/// <summary>
	/// For example "0_1;1_2;" gives [[0,1],[1,2]]; the empty entry after the trailing ';' is
	/// dropped.
	/// </summary>
	static int[][] Path(string solve)
	{
		return solve.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split('_').Select(int.Parse).ToArray()).ToArray();
	}

	/// <summary>Each cell of the path on the grid, holding the word's letter, and next to the one before.</summary>
	static void AssertNeighbourPath(GameObject grid, int rows, int cols, string word, int[][] path)
	{
		for (int i = 0; i < path.Length; i++)
		{
			Assert.InRange(path[i][0], 0, rows - 1);
			Assert.InRange(path[i][1], 0, cols - 1);
			Assert.Equal(word.Substring(i, 1), Scenes.Cell(grid, path[i][0], path[i][1]).text);
			if (i > 0)
			{
				// A largest coordinate difference of 1 means the cells touch horizontally,
				// vertically or diagonally, and are not the same cell.
				Assert.Equal(1, Math.Max(Math.Abs(path[i][0] - path[i - 1][0]), Math.Abs(path[i][1] - path[i - 1][1])));
			}
		}
	}

	/// <summary>
	/// Depth-first search for the word along touching cells, each used at most once, starting from
	/// every cell in turn.
	/// </summary>
	static bool HoldsAlongNeighbours(GameObject grid, int rows, int cols, string word)
	{
		Func<int, int, int, bool[,], bool> from = null;
		from = (r, c, i, used) =>
		{
			// A step fails when it leaves the grid, reuses a cell already on this path, or finds
			// the wrong letter for position i.
			if (r < 0 || c < 0 || r >= rows || c >= cols || used[r, c] || Scenes.Cell(grid, r, c).text != word.Substring(i, 1))
				return false;
			if (i == word.Length - 1)
				return true;
			// The cell is marked only while its branch is searched, then unmarked so that other
			// branches can pass through it.
			used[r, c] = true;
			// d from 0 to 8 maps to the offset (d/3-1, d%3-1): d=0 gives (-1,-1) and d=8 gives
			// (+1,+1), while d=4 would be (0,0), the cell itself.
			bool found = Enumerable.Range(0, 9).Any(d => d != 4 && from(r + d / 3 - 1, c + d % 3 - 1, i + 1, used));
			used[r, c] = false;
			return found;
		};
		// k maps to row k/cols and column k%cols; each start gets a fresh used array.
		return Enumerable.Range(0, rows * cols).Any(k => from(k / cols, k % cols, 0, new bool[rows, cols]));
	}

	[Fact]
	public void ResetGridBlanksEveryCell()
	{
		GameObject grid = Scenes.Grid(3, 4);
		Scenes.Cell(grid, 2, 3).text = "Q";
		Scenes.ResetGrid(grid, 3, 4);
		Assert.All(Scenes.Lines(grid, 3, 4), line => Assert.Equal("- - - -", line));
	}

	[Fact]
	public void InsertWordLaysItsLettersAlongNeighbours()
	{
		// Each cell has at least three neighbours, so a four-letter path can't box itself in; a
		// longer word can, and then fails by chance.
		GameObject grid = BlankGrid(6, 6);
		WordBridgeInsertWord action = InsertWord(grid, 6, 6, "WORD", 1000);
		int[][] path = Path(action.storeSolve.Value);
		Assert.Equal(4, path.Length);
		AssertNeighbourPath(grid, 6, 6, "WORD", path);
		// A successful placement sends no event.
		Assert.Empty(action.Fsm.SentEvents);
	}

	[Fact]
	public void InsertWordThatCannotFitSendsNotSolvedAndKeepsThePartialPath()
	{
		GameObject grid = BlankGrid(2, 2);
		// Six letters can never fit into four cells, so every attempt fails.
		WordBridgeInsertWord action = InsertWord(grid, 2, 2, "ABCDEF", 20);
		Assert.Equal("notSolved", Scenes.Events(action.Fsm));
		int[][] path = Path(action.storeSolve.Value);
		// storeSolve keeps whatever the last attempt placed, which is at least one and at most
		// four cells.
		Assert.InRange(path.Length, 1, 4);
		AssertNeighbourPath(grid, 2, 2, "ABCDEF", path);
	}

	[Fact]
	public void InsertWordRandomlyPutsEachLetterOnABlankCell()
	{
		GameObject grid = BlankGrid(4, 4);
		// A pre-filled cell that the random insert must leave alone, since it writes only on blank
		// cells.
		Scenes.Cell(grid, 0, 0).text = "X";
		WordBridgeInsertWordRandomly action = InsertWordRandomly(grid, 4, 4, "WORDS");
		Assert.EndsWith(";", action.storeSolve.Value);
		int[][] path = Path(action.storeSolve.Value);
		Assert.Equal("WORDS", string.Concat(path.Select(p => Scenes.Cell(grid, p[0], p[1]).text)));
		// Five distinct coordinates, so no letter overwrote another.
		Assert.Equal(5, path.Select(p => p[0] + "_" + p[1]).Distinct().Count());
		Assert.Equal("X", Scenes.Cell(grid, 0, 0).text);
	}

	[Fact]
	public void InsertWordsLaysEachWordAlongNeighbours()
	{
		GameObject grid = BlankGrid(6, 6);
		string[] words = { "RED", "BLUE", "GREEN", "PINK" };
		WordBridgeInsertWords action = InsertWords(grid, 6, 6, words, 30);
		Assert.All(words, word => Assert.True(HoldsAlongNeighbours(grid, 6, 6, word), word));
		// The words have 3+4+5+4 = 16 letters, so 16 letters on the grid means no two words share
		// a cell.
		Assert.Equal(16, Letters(grid, 6, 6));
		int[][] path = Path(action.storeSolve.Value);
		// storeSolve holds only the path of the last word inserted.
		Assert.Equal(4, path.Length);
		AssertNeighbourPath(grid, 6, 6, "PINK", path);
	}

	[Fact]
	public void InsertWordsEnteredAgainFillsTheGridAgain()
	{
		GameObject grid = BlankGrid(7, 7);
		WordBridgeInsertWords action = InsertWords(grid, 7, 7, new[] { "RAIN", "SNOW", "WIND", "SUN", "FOG" }, 30);
		// The words have 4+4+4+3+3 = 18 letters; the same count after re-entering shows that every
		// word was placed again.
		Assert.Equal(18, Letters(grid, 7, 7));
		Scenes.ResetGrid(grid, 7, 7);
		action.OnEnter();
		Assert.Equal(18, Letters(grid, 7, 7));
	}

	[Fact]
	public void InsertWordRandomlyEnteredAgainStoresOnlyThatEntrysCells()
	{
		GameObject grid = BlankGrid(4, 4);
		WordBridgeInsertWordRandomly action = InsertWordRandomly(grid, 4, 4, "CAFE");
		Scenes.ResetGrid(grid, 4, 4);
		action.wordToInsert = Scenes.Text("TEA");
		action.OnEnter();
		// The stored path must point at TEA's cells, not at cells left over from CAFE.
		Assert.Equal("TEA", string.Concat(Path(action.storeSolve.Value).Select(p => Scenes.Cell(grid, p[0], p[1]).text)));
	}

	[Fact]
	public async Task EachInsertCanDrawTheLastRowAndColumn()
	{
		Action<GameObject>[] inserts =
		{
			grid => InsertWord(grid, 3, 3, "A", 1),
			grid => InsertWords(grid, 3, 3, new[] { "A" }, 1),
			grid => InsertWordRandomly(grid, 3, 3, "A"),
		};
		foreach (Action<GameObject> insert in inserts)
		{
			GameObject grid = BlankGrid(3, 3);
			// Cells 0 to 7 are filled, which leaves only cell 8, at row 2 and column 2, blank.
			for (int cell = 0; cell < 8; cell++)
			{
				Scenes.Cell(grid, cell / 3, cell % 3).text = "X";
			}
			// The only blank cell is in the last row and column: a draw that can't reach it never ends.
			await Task.Run(() => insert(grid)).WaitAsync(TimeSpan.FromSeconds(10));
			Assert.Equal("A", Scenes.Cell(grid, 2, 2).text);
		}
	}

	[Fact]
	public void InsertWordsFailureBlanksTheGridAndStartsAgainFromTheFirstWord()
	{
		// With a single attempt per word, placement fails only by chance, so the test retries
		// until a failure event is sent.
		for (int attempt = 0; attempt < 50; attempt++)
		{
			GameObject grid = BlankGrid(4, 4);
			// Blocking one corner leaves 15 cells, so some layouts cannot fit the second word.
			Scenes.Cell(grid, 3, 3).text = "X";
			WordBridgeInsertWords action = InsertWords(grid, 4, 4, new[] { "AB", "CD" }, 1);
			if (action.Fsm.SentEvents.Count == 0)
			{
				continue;
			}
			// After a failure the grid holds each of the four letters exactly once, so the partial
			// first layout was not kept alongside a second one.
			Assert.Equal("ABCD", string.Concat(string.Concat(Scenes.Lines(grid, 4, 4)).Where(char.IsLetter).OrderBy(c => c)));
			Assert.True(HoldsAlongNeighbours(grid, 4, 4, "AB") && HoldsAlongNeighbours(grid, 4, 4, "CD"));
			return;
		}
		Assert.Fail("no placement ever failed");
	}

	[Fact]
	public void CountGivesTheTableRows()
	{
		GetSheet1Count action = Scenes.Enter<GetSheet1Count>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowCount = new FsmInt();
		});
		// The count output equals the number of rows in the table.
		Assert.Equal(database.GetComponent<Sheet1>().Rows.Count, action.rowCount.Value);
	}

	[Fact]
	public void DataByIdFillsTheSetOutputsAndSkipsTheRest()
	{
		GetSheet1DataByID action = Scenes.Enter<GetSheet1DataByID>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowName = Scenes.Text("1_1_1_2");
			a._name = new FsmString();
			a._level_id = new FsmInt();
			a._word3 = new FsmString();
		});
		// Only the outputs that were assigned get filled; _word1 was never set and stays null.
		Assert.Equal(new object[] { "Farm", 2, "HEN" }, new object[] { action._name.Value, action._level_id.Value, action._word3.Value });
		Assert.Null(action._word1);
		Assert.True(action.Finished);
	}

	[Fact]
	public void DataByIdWithEmptyIdLeavesEveryOutput()
	{
		GetSheet1DataByID action = Scenes.Enter<GetSheet1DataByID>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			// An empty id matches no row, so the output keeps its earlier value.
			a.rowName = Scenes.Text("");
			a._name = Scenes.Text("before");
		});
		Assert.Equal("before", action._name.Value);
	}

	/// <summary>
	/// The rows imply a five-row table: an index of 7 wraps to row 2 and -1 wraps to row 4.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(-1, 4)]
	[InlineData(7, 2)]
	public void DataByIndexWrapsIntoTheTable(int index, int row)
	{
		Sheet1 table = database.GetComponent<Sheet1>();
		GetSheet1DataByIndex action = Scenes.Enter<GetSheet1DataByIndex>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowIndex = index;
			a.rowName = new FsmString();
			a._word1 = new FsmString();
		});
		Assert.Equal(table.rowNames[row], action.rowName.Value);
		Assert.Equal(table.Rows[row]._word1, action._word1.Value);
	}

	[Fact]
	public async Task DataByIndexOnAnEmptyTableLeavesEveryOutput()
	{
		database.GetComponent<Sheet1>().Rows.Clear();
		// Run on a task with a timeout so that an endless loop over an empty table fails the test
		// instead of hanging it.
		GetSheet1DataByIndex action = await Task.Run(() => Scenes.Enter<GetSheet1DataByIndex>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowIndex = 0;
			a._name = Scenes.Text("before");
		})).WaitAsync(TimeSpan.FromSeconds(10));
		Assert.Equal("before", action._name.Value);
		Assert.True(action.Finished);
	}

	[Fact]
	public void SetStringBlankNullsTheStringOnceOrEveryFrame()
	{
		FsmString text = Scenes.Text("word");
		// Without everyFrame the action nulls the string on entry and finishes; with everyFrame it
		// keeps running and nulls the string again on each OnUpdate.
		SetStringBlank once = Scenes.Enter<SetStringBlank>(database, a => a.stringVariable = text);
		Assert.Null(text.Value);
		Assert.True(once.Finished);

		SetStringBlank every = Scenes.Enter<SetStringBlank>(database, a => { a.stringVariable = text; a.everyFrame = true; });
		Assert.False(every.Finished);
		text.Value = "again";
		every.OnUpdate();
		Assert.Null(text.Value);
	}
}
