/*
 * Drives whole screens through EngineHost frames and checks what they leave behind: analytics
 * events, PlayMaker globals, saved preferences, loaded levels and screenshots.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;
using Analytics = UnityEngine.Analytics.Analytics;
using GameAnalytics = GameAnalyticsSDK.GameAnalytics;

public class ScreenTests
{
	/// <summary>
	/// The click log of one level pass, each entry stamped with its frame time: the first input at
	/// 1.0 s, the grid steps at 1.5 s and the save 15 s later.
	/// </summary>
	static readonly string[] Pass =
	{
		"Input1Enter at 1.0 s", "Input2Enter at 1.5 s", "Input2Enter at 1.5 s", "Input2Enter at 1.5 s", "Input2Enter at 1.5 s",
		"Input2Enter at 1.5 s", "Input2Enter at 1.5 s", "Input2Create at 1.5 s", "GridPanelSolve at 1.5 s", "GridPanelSave at 16.5 s"
	};

	public ScreenTests()
	{
		EngineHost.Reset();
	}

	static int Global(string name)
	{
		return FsmVariables.GlobalVariables.GetFsmInt(name).Value;
	}

	[Theory]
	[InlineData("English", 0)]
	[InlineData("French", 1)]
	[InlineData("German", 2)]
	[InlineData("Italian", 3)]
	[InlineData("Portuguese", 4)]
	[InlineData("Spanish", 5)]
	public void ChoosingALanguageStoresItsIdAndLoadsSplash(string language, int id)
	{
		GameObject picker = new GameObject("picker");
		picker.AddComponent<ChooseLanguage>();
		EngineHost.Frame();
		Assert.Equal("First Time", Analytics.Events.Single().Name);

		picker.SendMessage(language);
		Assert.Equal(id, Global("Lang ID"));
		Assert.Equal(id, PlayerPrefs.GetInt("11"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(language, Analytics.Events[1].Name);
		Assert.Equal("Done", Analytics.Events[1].Properties[language + " Selected"]);
		Assert.Equal(new object[] { "Splash" }, EngineHost.LoadedLevels);
	}

	[Fact]
	public void TutorialClickShowsTheLoadingBarAndReportsTheEndOnceTheLoadIsDone()
	{
		GotoMain screen = Scenes.TutorialScreen();
		EngineHost.Frame();
		Assert.Equal("Tutorial Start", Analytics.Events.Single().Name);
		Assert.Equal("Progression, GAProgressionStatusStart, Tutorial Started, , ", GameAnalytics.Events.Single());

		screen.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("TutorialFinish", Analytics.Events[1].Name);
		Assert.True(screen.overlay.activeSelf && screen.loadingbarBG.activeSelf && screen.cover.activeSelf);
		Assert.False(screen.description.activeSelf);
		Assert.Equal(new object[] { "main_merged7" }, EngineHost.LoadedLevels);
		float width = 1f;
		// The load is requested during frame 1, so frames 2 to 4 read progress 0.25, 0.5 and 0.75
		// and widen the bar. Frame 5 reaches 1, which finishes the load and sends the Complete
		// event.
		for (int frame = 0; frame < 3; frame++)
		{
			EngineHost.Frame();
			Assert.True(screen.loadingbar.transform.localScale.x > width);
			width = screen.loadingbar.transform.localScale.x;
			Assert.Single(GameAnalytics.Events);
		}
		EngineHost.Frame();
		Assert.Equal("Progression, GAProgressionStatusComplete, Tutorial Ended, , ", GameAnalytics.Events[1]);
	}

	[Fact]
	public void LevelRunnerRunsAPassThenCountsTheLevelAndReloads()
	{
		Scenes.LevelRunner(3);
		double frameTime = 0;
		while (EngineHost.LoadedLevels.Count == 0)
		{
			// Time is read before Frame because Frame moves the clock on after running. frameTime
			// therefore ends as the time of the frame that loaded level 0: 17.5 s, one second
			// after the save.
			frameTime = EngineHost.Time;
			EngineHost.Frame();
		}
		Assert.Equal(Pass, Scenes.Clicks().Take(Pass.Length));
		Assert.Equal(new[] { "Screenshots/screenshot3" }, EngineHost.Screenshots);
		// Level 3 names the screenshot and is counted on to 4 in iglobal.
		Assert.Equal(4, Global("iglobal"));
		Assert.Equal(new object[] { 0 }, EngineHost.LoadedLevels);
		Assert.Equal(17.5, frameTime, 3);
	}

	[Fact]
	public void LevelRunnerAtTheLastLevelWaitsForKeys()
	{
		Scenes.LevelRunner(59);
		// At level 59 no pass starts on its own within 20 s; the keys S, D and A each drive a step
		// instead.
		EngineHost.Run(20);
		Assert.Empty(Scenes.Clicks());

		EngineHost.PressKey(KeyCode.S);
		EngineHost.Frame();
		Assert.Equal(new[] { "Input2Enter at 20.0 s" }, Scenes.Clicks());
		// Clearing the log limits the next check to the clicks that the next key causes.
		EngineHost.Log.Clear();
		EngineHost.PressKey(KeyCode.D);
		EngineHost.Frame();
		Assert.Equal(new[] { "Input2Enter at 20.1 s", "Input2Create at 20.1 s", "GridPanelSolve at 20.1 s" }, Scenes.Clicks());
		EngineHost.Log.Clear();
		EngineHost.PressKey(KeyCode.A);
		EngineHost.Run(17);
		Assert.Equal(10, Scenes.Clicks().Length);
		Assert.Equal(new[] { "Screenshots/screenshot59" }, EngineHost.Screenshots);
		Assert.Equal(60, Global("iglobal"));
	}
}
