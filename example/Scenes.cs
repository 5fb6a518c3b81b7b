// The host's part: what a scene would hold, built the way the scene builds it, and a state action
// entered the way a state enters it. The tests build their scenes with these too.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static class Scenes
{
	/// <summary>The grid scene: a hash table proxy maps "row_col" to a cell whose first child carries the label.</summary>
	public static GameObject Grid(int rows, int cols)
	{
		GameObject grid = new GameObject("grid");
		PlayMakerHashTableProxy proxy = grid.AddComponent<PlayMakerHashTableProxy>();
		for (int row = 0; row < rows; row++)
		{
			for (int col = 0; col < cols; col++)
			{
				GameObject cell = new GameObject("cell " + row + "_" + col);
				GameObject label = new GameObject("label");
				label.AddComponent<UILabel>();
				label.transform.SetParent(cell.transform);
				proxy.hashTable[row + "_" + col] = cell;
			}
		}
		return grid;
	}

	/// <summary>The fields every WordBridge action's state sets: the owner's proxy, the grid's size, blank "-".</summary>
	public static void GridFields(int rows, int cols, out FsmOwnerDefault owner, out FsmString reference, out FsmInt numberOfRows, out FsmInt numberOfCols, out FsmString blank)
	{
		owner = new FsmOwnerDefault();
		reference = Text("");
		numberOfRows = rows;
		numberOfCols = cols;
		blank = Text("-");
	}

	/// <summary>Blanks the grid's cells through WordBridgeResetGrid, as the grid's state does.</summary>
	public static void ResetGrid(GameObject grid, int rows, int cols)
	{
		Enter<WordBridgeResetGrid>(grid, a => GridFields(rows, cols, out a.gameObject, out a.reference, out a.numberOfRows, out a.numberOfCols, out a.blank));
	}

	public static UILabel Cell(GameObject grid, int row, int col)
	{
		GameObject cell = (GameObject)grid.GetComponent<PlayMakerHashTableProxy>().hashTable[row + "_" + col];
		return cell.transform.GetChild(0).GetComponent<UILabel>();
	}

	public static string[] Lines(GameObject grid, int rows, int cols)
	{
		return Enumerable.Range(0, rows)
			.Select(row => string.Join(" ", Enumerable.Range(0, cols).Select(col => Cell(grid, row, col).text)))
			.ToArray();
	}

	/// <summary>Creates the action, resets it, sets its fields as the state does, gives it the owner's Fsm and enters it.</summary>
	public static T Enter<T>(GameObject owner, Action<T> setFields) where T : FsmStateAction, new()
	{
		T action = new T();
		action.Reset();
		setFields(action);
		action.Fsm = new Fsm(owner);
		action.OnEnter();
		return action;
	}

	public static FsmString Text(string value)
	{
		return new FsmString { Value = value };
	}

	public static string Events(Fsm fsm)
	{
		return string.Join(", ", fsm.SentEvents.Select(e => e.Event.Name));
	}

	/// <summary>The tutorial screen: GotoMain with the overlay, description, loading bar and cover it shows and hides.</summary>
	public static GotoMain TutorialScreen()
	{
		GotoMain screen = new GameObject("tutorial").AddComponent<GotoMain>();
		screen.overlay = Hidden("overlay");
		screen.description = new GameObject("description");
		screen.loadingbar = new GameObject("loadingbar");
		screen.loadingbarBG = Hidden("loadingbarBG");
		screen.cover = Hidden("cover");
		return screen;
	}

	public static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>The level runner's scene with the global "iglobal" at the level given. The buttons' clicks go to
	/// state machines that are not written here: each button only logs its click.</summary>
	public static Automate LevelRunner(int level)
	{
		FsmVariables.GlobalVariables.GetFsmInt("iglobal").Value = level;
		Automate runner = new GameObject("automate").AddComponent<Automate>();
		runner.Input1Enter = Button("Input1Enter");
		runner.Input2Enter = Button("Input2Enter");
		runner.Input2Create = Button("Input2Create");
		runner.GridPanelSolve = Button("GridPanelSolve");
		runner.GridPanelSave = Button("GridPanelSave");
		return runner;
	}

	static GameObject Button(string name)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<ClickLog>();
		return button;
	}

	/// <summary>The game screen's store: IAPManager with the labels and objects the scene gives it. The message
	/// UpMsg waits hidden at y 623.</summary>
	public static IAPManager Store()
	{
		IAPManager store = new GameObject("store").AddComponent<IAPManager>();
		store.txt1 = Label("txt1");
		store.txt2 = Label("txt2");
		store.txt3 = Label("txt3");
		store.txt4 = Label("txt4");
		store.txt5 = Label("txt5");
		store.txt6 = Label("txt6");
		store.hintLabel = Label("hintLabel");
		store.hintNameLabel = Label("hintNameLabel");
		store.hintBuyLabel = Label("hintBuyLabel");
		store.solveLabel = Label("solveLabel");
		store.solveNameLabel = Label("solveNameLabel");
		store.solveBuyLabel = Label("solveBuyLabel");
		store.AdsBtn = Hidden("AdsBtn");
		store.UpMsg = Hidden("UpMsg");
		store.UpMsg.transform.localPosition = new Vector3(0f, 623f, 0f);
		store.tut1 = Hidden("tut1");
		return store;
	}

	static UILabel Label(string name)
	{
		return new GameObject(name).AddComponent<UILabel>();
	}

	/// <summary>The clicks logged so far, in order.</summary>
	public static string[] Clicks()
	{
		return EngineHost.Log.Where(line => line.StartsWith(ClickLog.Prefix)).Select(line => line.Substring(ClickLog.Prefix.Length)).ToArray();
	}
}

public class ClickLog : MonoBehaviour
{
	public const string Prefix = "click: ";

	void OnClick()
	{
		Debug.Log(Prefix + gameObject.name + " at " + EngineHost.Time.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s");
	}
}
