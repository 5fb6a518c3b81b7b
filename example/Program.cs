// The host's part: builds the objects each scene would hold, sets the fields the scene would set,
// runs frames on the engine stand-in and prints what came back.
using System;
using System.Globalization;
using System.Linq;
using Google2u;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing;

static class Program
{
	static void Main()
	{
		LevelTable();
		WordGrid();
		LanguagePicker();
		TutorialScreen();
		LevelRunner();
		Store();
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

	static void WordGrid()
	{
		Title("Word grid: level 1_1_1_4 read by ID, grid reset and filled");
		GameObject database = new GameObject("database");
		database.AddComponent<Sheet1>();
		FsmString[] words = Enumerable.Range(0, 6).Select(i => new FsmString()).ToArray();
		Scenes.Enter<GetSheet1DataByID>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowName = Scenes.Text("1_1_1_4");
			a._word1 = words[0];
			a._word2 = words[1];
			a._word3 = words[2];
			a._word4 = words[3];
			a._word5 = words[4];
			a._word6 = words[5];
		});
		FsmString[] levelWords = words.Where(w => w.Value != "").ToArray();
		Console.WriteLine("words: " + string.Join(" ", levelWords.Select(w => w.Value)));

		GameObject grid = Scenes.Grid(6, 6);
		Scenes.Enter<WordBridgeResetGrid>(grid, a => SetUpGrid(out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank));
		WordBridgeInsertWords insert = Scenes.Enter<WordBridgeInsertWords>(grid, a =>
		{
			SetUpGrid(out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordsToInsert = levelWords;
			a.iterations = 30;
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
		foreach (string line in Scenes.Lines(grid, 6, 6))
		{
			Console.WriteLine("  " + line);
		}
		Console.WriteLine("events sent: " + Scenes.Events(insert.Fsm));

		Title("Word grid: one word along neighbours, one at random cells");
		grid = Scenes.Grid(6, 6);
		Scenes.Enter<WordBridgeResetGrid>(grid, a => SetUpGrid(out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank));
		WordBridgeInsertWord word = Scenes.Enter<WordBridgeInsertWord>(grid, a =>
		{
			SetUpGrid(out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordToInsert = Scenes.Text("BRIDGE");
			a.iterations = 100;
			a.storeSolve = new FsmString();
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
		Console.WriteLine("BRIDGE along neighbours: " + word.storeSolve.Value);
		WordBridgeInsertWordRandomly random = Scenes.Enter<WordBridgeInsertWordRandomly>(grid, a =>
		{
			SetUpGrid(out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordToInsert = Scenes.Text("GRID");
			a.storeSolve = new FsmString();
		});
		Console.WriteLine("GRID at random cells: " + random.storeSolve.Value);
		foreach (string line in Scenes.Lines(grid, 6, 6))
		{
			Console.WriteLine("  " + line);
		}

		Title("Level table through the actions: row count and a row by index");
		database = new GameObject("database");
		database.AddComponent<Sheet1>();
		GetSheet1Count count = Scenes.Enter<GetSheet1Count>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowCount = new FsmInt();
		});
		Console.WriteLine("rows: " + count.rowCount.Value);
		GetSheet1DataByIndex byIndex = Scenes.Enter<GetSheet1DataByIndex>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowIndex = -1;
			a.rowName = new FsmString();
			a._name = new FsmString();
			a._word1 = new FsmString();
		});
		Console.WriteLine("row at index -1: " + byIndex.rowName.Value + " " + byIndex._name.Value + ", first word " + byIndex._word1.Value);
	}

	static void LanguagePicker()
	{
		Title("Language picker (ChooseLanguage)");
		GameObject picker = new GameObject("picker");
		picker.AddComponent<ChooseLanguage>();
		EngineHost.Frame();
		foreach (string language in new[] { "English", "French", "German", "Italian", "Portuguese", "Spanish" })
		{
			EngineHost.LoadedLevels.Clear();
			Console.WriteLine("click " + language);
			picker.SendMessage(language);
			Console.WriteLine("  Lang ID " + FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value + ", PlayerPrefs 11 = " + PlayerPrefs.GetInt("11")
				+ ", Tutorial = " + PlayerPrefs.GetInt("Tutorial") + ", level loaded: " + string.Join(", ", EngineHost.LoadedLevels));
		}
	}

	static void TutorialScreen()
	{
		Title("Tutorial screen (GotoMain)");
		GotoMain screen = Scenes.TutorialScreen();
		EngineHost.Frame();
		Console.WriteLine("click");
		screen.gameObject.SendMessage("OnMouseDown");
		Console.WriteLine("overlay " + screen.overlay.activeSelf + ", loading bar background " + screen.loadingbarBG.activeSelf
			+ ", cover " + screen.cover.activeSelf + ", description " + screen.description.activeSelf
			+ "; level requested: " + string.Join(", ", EngineHost.LoadedLevels));
		while (GameAnalyticsSDK.GameAnalytics.Events.Count < 2)
		{
			EngineHost.Frame();
			Console.WriteLine("frame " + EngineHost.FrameCount + ": loading bar scale " + screen.loadingbar.transform.localScale);
		}
	}

	static void LevelRunner()
	{
		Title("Level runner (Automate), iglobal 3, run until it loads a level");
		Scenes.LevelRunner(3);
		double frameTime = 0;
		while (EngineHost.LoadedLevels.Count == 0)
		{
			frameTime = EngineHost.Time;
			EngineHost.Frame();
		}
		Console.WriteLine("at " + frameTime.ToString("0.0", CultureInfo.InvariantCulture) + " s: iglobal "
			+ FsmVariables.GlobalVariables.GetFsmInt("iglobal").Value + ", level loaded: " + string.Join(", ", EngineHost.LoadedLevels));

		Title("Level runner (Automate), iglobal 59: nothing for 20 s, then keys S, D and A");
		Scenes.LevelRunner(59);
		EngineHost.Run(20);
		foreach (KeyCode key in new[] { KeyCode.S, KeyCode.D, KeyCode.A })
		{
			Console.WriteLine("key " + key);
			EngineHost.PressKey(key);
			EngineHost.Frame();
		}
		EngineHost.Run(17);
		Console.WriteLine("iglobal " + FsmVariables.GlobalVariables.GetFsmInt("iglobal").Value + ", level loaded: " + string.Join(", ", EngineHost.LoadedLevels));
	}

	static void Store()
	{
		Title("Store (IAPManager): prices, an unpaid purchase, a rewarded ad, the message, quitting");
		string[] prices = { "$0.99", "$2.99", "$5.99", "$0.99", "$2.99", "$5.99" };
		string[] products = { "hints.small", "hints.medium", "hints.large", "solve.small", "solve.medium", "solve.large" };
		for (int i = 0; i < 6; i++)
		{
			StoreHost.Metadata["com.lannetra.wb." + products[i]] = new ProductMetadata(prices[i], products[i], "", "USD", decimal.Parse(prices[i].Substring(1), CultureInfo.InvariantCulture));
		}
		FsmVariables.GlobalVariables.GetFsmString("LevelID").Value = "1_1_1_3";
		IAPManager store = Scenes.Store();
		EngineHost.Frame();
		Console.WriteLine("labels: " + string.Join(" ", new[] { store.txt1, store.txt2, store.txt3, store.txt4, store.txt5, store.txt6 }.Select(l => l.text)));
		PrintCounts(store);
		Console.WriteLine("buy 10 hints");
		store.BuyConsumable();
		EngineHost.Frame();
		PrintCounts(store);
		Console.WriteLine("watch a rewarded ad");
		store.showVideoAd();
		EngineHost.Frame();
		PrintCounts(store);
		Console.WriteLine("restore purchases");
		store.RestorePurchases();
		Console.WriteLine("12 letters");
		for (int i = 0; i < 12; i++)
		{
			store.spawnMsg();
		}
		for (int second = 0; second <= 7; second++)
		{
			Console.WriteLine(second + " s: UpMsg " + (store.UpMsg.activeSelf ? "shown" : "hidden") + " at " + store.UpMsg.transform.localPosition);
			EngineHost.Run(1);
		}
		store.openURL();
		store.ShowPopUp();
		Console.WriteLine("tut1 shown: " + store.tut1.activeSelf);
		store.gameObject.SendMessage("OnApplicationQuit");
	}

	static void PrintCounts(IAPManager store)
	{
		Console.WriteLine("  hints " + store.hints + " [" + store.hintNameLabel.text + store.hintLabel.text + store.hintBuyLabel.text
			+ "], solves " + store.solves + " [" + store.solveNameLabel.text + store.solveLabel.text + store.solveBuyLabel.text + "], AdsBtn "
			+ (store.AdsBtn.activeSelf ? "shown" : "hidden") + ", tut2ID " + FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value);
	}

	/// <summary>The grid fields every WordBridge action's state sets: the owner's proxy, 6 x 6, blank "-".</summary>
	static void SetUpGrid(out FsmOwnerDefault owner, out FsmString reference, out FsmInt rows, out FsmInt cols, out FsmString blank)
	{
		owner = new FsmOwnerDefault();
		reference = Scenes.Text("");
		rows = 6;
		cols = 6;
		blank = Scenes.Text("-");
	}
}
