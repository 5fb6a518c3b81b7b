// The host's part: builds the objects each scene would hold, sets the fields the scene would set,
// runs frames on the engine stand-in and prints what came back.
using System;
using Google2u;
using UnityEngine;

static class Program
{
	static void Main()
	{
		LevelTable();
	}

	static void Title(string scene)
	{
		EngineHost.Reset();
		Console.WriteLine();
		Console.WriteLine("== " + scene);
	}

	static void LevelTable()
	{
		Title("Level table (Sheet1)");
		Sheet1 table = new GameObject("database").AddComponent<Sheet1>();
		for (int i = 0; i < table.Rows.Count; i++)
		{
			Sheet1Row row = table.Rows[i];
			Console.WriteLine(table.rowNames[i] + ": " + string.Join(" ", row._word1, row._word2, row._word3, row._word4, row._word5, row._word6).Trim());
		}
	}
}
