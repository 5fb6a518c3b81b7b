// The host's part: builds the objects each scene would hold, sets the fields the scene would set,
// runs frames on the engine stand-in and prints what came back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DeadMosquito.AndroidGoodies;
using GameAnalyticsSDK;
using Google2u;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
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
		Fade();
		Ngui();
		Dialogs();
		Studios();
	}

	/// <summary>
	/// Every scene starts here, and so does each later part of WordGrid and LevelRunner, so
	/// EngineHost.Reset runs before that part builds its objects; the blank line and the "== "
	/// heading mark each part in the output.
	/// </summary>
	static void Title(string scene)
	{
		EngineHost.Reset();
		Console.WriteLine();
		Console.WriteLine("== " + scene);
	}

	/// <summary>
	/// Sheet1 fills rowNames and Rows in its field initialisers, so the table is ready as soon as
	/// AddComponent returns, and the loop can pair the two lists by index because they are listed
	/// in the same order. Trim drops the spaces that Join leaves for empty words: row 1_1_1_1 joins
	/// CAT, DOG and four empty strings into "CAT DOG" followed by four spaces, which Trim cuts back
	/// to "CAT DOG".
	/// </summary>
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
		// These are the six word columns' output variables; the action gets them as fields, and
		// their values are read back after it has entered.
		FsmString[] words = Enumerable.Range(0, 6).Select(i => new FsmString()).ToArray();
		// Scenes.Enter calls Reset before this lambda runs, so Reset cannot clear the fields set
		// here; the action is entered with a new Fsm owned by the database object.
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
		// Keeps only the words that are not empty strings; Sheet1's row 1_1_1_4 lists RED, BLUE,
		// GREEN and PINK, then two empty columns.
		FsmString[] levelWords = words.Where(w => w.Value != "").ToArray();
		Console.WriteLine("words: " + string.Join(" ", levelWords.Select(w => w.Value)));

		GameObject grid = Scenes.Grid(6, 6);
		// Grid only creates cells with empty labels keyed "row_col"; ResetGrid then enters
		// WordBridgeResetGrid with the blank "-" before any words go in.
		Scenes.ResetGrid(grid, 6, 6);
		WordBridgeInsertWords insert = Scenes.Enter<WordBridgeInsertWords>(grid, a =>
		{
			// GridFields leaves the owner default's GameObject null, which
			// Fsm.GetOwnerDefaultTarget reads as the Fsm owner, the grid.
			Scenes.GridFields(6, 6, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordsToInsert = levelWords;
			a.iterations = 30;
			a.storeSolve = new FsmString();
			// Fsm.Event records only non-null events, so setting this event is what lets
			// Scenes.Events show whether it was sent.
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
		foreach (string line in Scenes.Lines(grid, 6, 6))
		{
			Console.WriteLine("  " + line);
		}
		Console.WriteLine("last word's path: " + insert.storeSolve.Value);
		Console.WriteLine("events sent: " + Scenes.Events(insert.Fsm));

		Title("Word grid: one word along neighbours, one at random cells");
		grid = Scenes.Grid(6, 6);
		Scenes.ResetGrid(grid, 6, 6);
		WordBridgeInsertWord word = Scenes.Enter<WordBridgeInsertWord>(grid, a =>
		{
			Scenes.GridFields(6, 6, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
			a.wordToInsert = Scenes.Text("BRIDGE");
			a.iterations = 100;
			a.storeSolve = new FsmString();
			a.notSolvedEvent = new FsmEvent("notSolved");
		});
		Console.WriteLine("BRIDGE along neighbours: " + word.storeSolve.Value);
		// The grid is not reset between the two actions, so the lines printed below show the cells
		// that both actions left.
		WordBridgeInsertWordRandomly random = Scenes.Enter<WordBridgeInsertWordRandomly>(grid, a =>
		{
			Scenes.GridFields(6, 6, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank);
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
		// Sheet1 lists five rows.
		GetSheet1Count count = Scenes.Enter<GetSheet1Count>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			a.rowCount = new FsmInt();
		});
		Console.WriteLine("rows: " + count.rowCount.Value);
		GetSheet1DataByIndex byIndex = Scenes.Enter<GetSheet1DataByIndex>(database, a =>
		{
			a.databaseObj = new FsmGameObject { Value = database };
			// The int is turned into a new FsmInt by FsmInt's implicit conversion.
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
			// Cleared before each click, so the printed list holds only the levels loaded after
			// that click.
			EngineHost.LoadedLevels.Clear();
			Console.WriteLine("click " + language);
			picker.SendMessage(language);
			// GetFsmInt and GetFsmString create a global the first time its name is read, so a
			// global that nothing has set gives the type's default value: 0 for an int, null for a
			// string.
			Console.WriteLine("  Lang ID " + FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value + ", PlayerPrefs 11 = " + PlayerPrefs.GetInt("11")
				+ ", Tutorial = " + PlayerPrefs.GetInt("Tutorial") + ", level loaded: " + string.Join(", ", EngineHost.LoadedLevels));
		}
	}

	static void TutorialScreen()
	{
		Title("Tutorial screen (GotoMain)");
		// Scenes.TutorialScreen starts the overlay, the loading bar background and the cover
		// hidden, and the description and the loading bar shown.
		GotoMain screen = Scenes.TutorialScreen();
		EngineHost.Frame();
		Console.WriteLine("click");
		screen.gameObject.SendMessage("OnMouseDown");
		Console.WriteLine("overlay " + screen.overlay.activeSelf + ", loading bar background " + screen.loadingbarBG.activeSelf
			+ ", cover " + screen.cover.activeSelf + ", description " + screen.description.activeSelf
			+ "; level requested: " + string.Join(", ", EngineHost.LoadedLevels));
		// The GameAnalytics stub's Events list only grows. Frames run until it holds two entries,
		// and the loading bar's scale is printed after each one.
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
		// frameTime is read before each Frame, so after the loop it holds the time at the start of
		// the frame that loaded a level, not the time after it.
		double frameTime = 0;
		while (EngineHost.LoadedLevels.Count == 0)
		{
			frameTime = EngineHost.Time;
			EngineHost.Frame();
		}
		Console.WriteLine("at " + frameTime.ToString("0.0", CultureInfo.InvariantCulture) + " s: iglobal "
			+ FsmVariables.GlobalVariables.GetFsmInt("iglobal").Value + ", level loaded: " + string.Join(", ", EngineHost.LoadedLevels));

		Title("Level runner (Automate), iglobal 59: nothing for 20 s, then keys S, D and A");
		// Scenes.LevelRunner sets the global iglobal to 59 before creating Automate, and gives it
		// buttons that only log their clicks through ClickLog.
		Scenes.LevelRunner(59);
		EngineHost.Run(20);
		foreach (KeyCode key in new[] { KeyCode.S, KeyCode.D, KeyCode.A })
		{
			Console.WriteLine("key " + key);
			// Each key is followed by its own frame, so no two keys fall in the same frame.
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
			// The price's first character is dropped before parsing: "$0.99" becomes "0.99", which
			// gives 0.99m. The invariant culture keeps the "." as the decimal point on any
			// machine.
			StoreHost.Metadata["com.lannetra.wb." + products[i]] = new ProductMetadata(prices[i], products[i], "", "USD", decimal.Parse(prices[i].Substring(1), CultureInfo.InvariantCulture));
		}
		// This global is set before Scenes.Store creates the IAPManager.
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
		// Twelve spawnMsg calls in a row, with no frame run between them.
		for (int i = 0; i < 12; i++)
		{
			store.spawnMsg();
		}
		// The bound "<= 7" gives eight readings, from 0 s to 7 s, with one second run after each.
		// Scenes.Store puts UpMsg hidden at y 623 to start.
		for (int second = 0; second <= 7; second++)
		{
			Console.WriteLine(second + " s: UpMsg " + (store.UpMsg.activeSelf ? "shown" : "hidden") + " at " + store.UpMsg.transform.localPosition);
			EngineHost.Run(1);
		}
		store.openURL();
		store.ShowPopUp();
		Console.WriteLine("tut1 shown: " + store.tut1.activeSelf);
		// Sent by name, the way the engine sends it to the component when the application quits.
		store.gameObject.SendMessage("OnApplicationQuit");
	}

	static void Fade()
	{
		Title("LeanTweenAlpha: fade to 0 over 1 s after 0.2 s, easeInOutQuad");
		GameObject sprite = new GameObject("sprite");
		sprite.AddComponent<SpriteRenderer>();
		FsmEventTarget target = new FsmEventTarget();
		LeanTweenAlpha fade = Scenes.Enter<LeanTweenAlpha>(sprite, a =>
		{
			a.gameObject = new FsmOwnerDefault();
			a.alpha = 0f;
			a.time = 1f;
			a.delay = 0.2f;
			a.easeType = LeanTweenType.easeInOutQuad;
			a.onStartEvent = new FsmEvent("started");
			a.onCompleteEvent = new FsmEvent("faded");
			a.onUpdateEventTarget = target;
			a.onUpdateEvent = new FsmEvent("fading");
			a.setStringData = Scenes.Text("sprite fading");
			a.LeanTweenID = new FsmInt();
		});
		// The LeanTween stub numbers tweens from 1 upward, using a static counter.
		Console.WriteLine("tween id " + fade.LeanTweenID.Value + ", events sent on entering: " + Scenes.Events(fade.Fsm));
		for (int frame = 0; frame < 14; frame++)
		{
			// The time is read before Frame, so each line shows the time at the start of its
			// frame. In the stub, alpha is start + (to - start) * ease(t), with t = (elapsed -
			// delay) / time. With easeInOutQuad, t 0.25 gives 0.125 and t 0.5 gives 0.5, so a fade
			// from 1 to 0 reads 0.875 and then 0.5 at those points.
			double frameTime = EngineHost.Time;
			EngineHost.Frame();
			Console.WriteLine(frameTime.ToString("0.0", CultureInfo.InvariantCulture) + " s: alpha " + sprite.GetComponent<SpriteRenderer>().color.a.ToString("0.000", CultureInfo.InvariantCulture));
		}
		Console.WriteLine("events sent: " + Scenes.Events(fade.Fsm) + "; event data: " + fade.Fsm.EventData.StringData);
	}

	static void Ngui()
	{
		Title("NGUI actions");
		GameObject popup = new GameObject("popup");
		popup.AddComponent<UIPopupList>().value = "English";
		NguiOnSelectionChanged changed = Scenes.Enter<NguiOnSelectionChanged>(popup, a =>
		{
			a.NGUIGameObject = new FsmOwnerDefault();
			a.sendEvent = new FsmEvent("selectionChanged");
		});
		// Scenes.Enter runs only OnEnter, so OnUpdate is called by hand. This first call comes
		// while the popup still shows the value it had on entry.
		changed.OnUpdate();
		Console.WriteLine("popup unchanged, events: " + Scenes.Events(changed.Fsm));
		popup.GetComponent<UIPopupList>().value = "French";
		changed.OnUpdate();
		Console.WriteLine("popup changed to French, events: " + Scenes.Events(changed.Fsm));

		GameObject button = new GameObject("button");
		UISprite sprite = button.AddComponent<UISprite>();
		Scenes.Enter<NguiSetSpriteWidth>(button, a =>
		{
			a.NGUIGameObject = new FsmOwnerDefault();
			a.Width = 240;
		});
		Scenes.Enter<NguiSetWidgetAlpha>(button, a =>
		{
			a.NGUIGameObject = new FsmOwnerDefault();
			a.alpha = 0.25f;
		});
		// UISprite inherits width and alpha from UIWidget, so these fields show what the two
		// actions wrote.
		Console.WriteLine("sprite width " + sprite.width + ", widget alpha " + sprite.alpha);
	}

	static void Dialogs()
	{
		Title("Android dialog callbacks, called by name from the Java side");
		AndroidJavaProxy[] listeners =
		{
			new DialogOnCancelListenerProxy(() => Console.WriteLine("  cancelled")),
			new DialogOnDismissListenerProxy(() => Console.WriteLine("  dismissed")),
			new DialogOnMultiChoiceClickListenerProxy((which, isChecked) => Console.WriteLine("  item " + which + " checked " + isChecked))
		};
		listeners[0].Invoke("onCancel", new object[] { new AndroidJavaObject() });
		listeners[1].Invoke("onDismiss", new object[] { new AndroidJavaObject() });
		// The arguments are the dialog object, the item index 2 and the checked flag true, in the
		// order onClick takes them.
		listeners[2].Invoke("onClick", new object[] { new AndroidJavaObject(), 2, true });
		Console.WriteLine("called; next frame:");
		// Anything queued through GoodiesSceneHelper.Queue runs one frame later, so output from
		// such a callback appears after "called".
		EngineHost.Frame();
	}

	static void Studios()
	{
		Title("Studio and game name lists");
		// The cases cover a repeated studio name, a repeated game name, a null game list and,
		// below, a null studio list.
		List<Studio> studios = new List<Studio>
		{
			new Studio("Studio", "1", new List<Game> { new Game("Puzzle"), new Game("Puzzle") }),
			new Studio("Studio", "2", null)
		};
		Console.WriteLine("studios: " + Quoted(Studio.GetStudioNames(studios)));
		Console.WriteLine("studios without \"-\": " + Quoted(Studio.GetStudioNames(studios, false)));
		Console.WriteLine("no studios: " + Quoted(Studio.GetStudioNames(null)));
		Console.WriteLine("games of the first: " + Quoted(Studio.GetGameNames(0, studios)));
		Console.WriteLine("games of the second: " + Quoted(Studio.GetGameNames(1, studios)));
	}

	/// <summary>
	/// Each name is put in double quotes, so an empty string still shows, as "". Passing a null
	/// array makes Select throw an ArgumentNullException.
	/// </summary>
	static string Quoted(string[] names)
	{
		return string.Join(", ", names.Select(n => "\"" + n + "\""));
	}

	/// <summary>
	/// Each item's name, count and buy labels are joined with no separator between them. A tut2ID
	/// that nothing has set is a new FsmString with a null Value, which the concatenation prints as
	/// nothing.
	/// </summary>
	static void PrintCounts(IAPManager store)
	{
		Console.WriteLine("  hints " + store.hints + " [" + store.hintNameLabel.text + store.hintLabel.text + store.hintBuyLabel.text
			+ "], solves " + store.solves + " [" + store.solveNameLabel.text + store.solveLabel.text + store.solveBuyLabel.text + "], AdsBtn "
			+ (store.AdsBtn.activeSelf ? "shown" : "hidden") + ", tut2ID " + FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value);
	}
}
