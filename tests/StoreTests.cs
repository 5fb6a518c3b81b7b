/*
 * Exercises the in-app store component, IAPManager, against a simulated engine host. Before each
 * test the constructor resets the host and registers metadata for six products. Each test then
 * builds the store scene and usually advances one frame so that Start runs. Assertions read the
 * PlayerPrefs counters, where key "1" holds hints and key "2" holds solves, along with global
 * PlayMaker variables, the engine log, analytics events, and the ad and notification fakes.
 * Purchases fail unless StoreHost.PayNextPurchase is called just before them.
 */
using System;
using System.Linq;
using Heyzap;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using GameAnalytics = GameAnalyticsSDK.GameAnalytics;

public class StoreTests
{
	/// <summary>
	/// Product suffixes in price order; the position i of each gives it the localized price "$i",
	/// so the price-label test can check that the labels follow this order.
	/// </summary>
	static readonly string[] Products = { "hints.small", "hints.medium", "hints.large", "solve.small", "solve.medium", "solve.large" };

	public StoreTests()
	{
		EngineHost.Reset();
		for (int i = 0; i < Products.Length; i++)
		{
			// Keyed by the full product id; the localized price string and the numeric price both
			// come from the index, from "$0" for hints.small up to "$5" for solve.large.
			StoreHost.Metadata["com.lannetra.wb." + Products[i]] = new ProductMetadata("$" + i, Products[i], "", "USD", i);
		}
	}

	/// <summary>
	/// One frame lets Start read the counts and initialize purchasing before the test acts, so
	/// tests that need an uninitialized store call Scenes.Store directly.
	/// </summary>
	static IAPManager Started()
	{
		IAPManager store = Scenes.Store();
		EngineHost.Frame();
		return store;
	}

	[Fact]
	public void StartReadsTheCountsSetsTheScreenAndStartsPurchasingAndAds()
	{
		PlayerPrefs.SetInt("1", 4);
		PlayerPrefs.SetInt("2", 7);
		// Set to a non-zero value so the assertion below can show that Start resets it to 0.
		FsmVariables.GlobalVariables.GetFsmInt("ExitGameID").Value = 5;
		IAPManager store = Started();
		Assert.Equal(new[] { 4, 7 }, new[] { store.hints, store.solves });
		Assert.Equal(0, FsmVariables.GlobalVariables.GetFsmInt("ExitGameID").Value);
		Assert.Equal(1, FsmVariables.GlobalVariables.GetFsmInt("screenID").Value);
		Assert.Equal("$0 $1 $2 $3 $4 $5", string.Join(" ", new[] { store.txt1, store.txt2, store.txt3, store.txt4, store.txt5, store.txt6 }.Select(l => l.text)));
		Assert.True(HZIncentivizedAd.IsAvailable());
	}

	/// <summary>
	/// Each row gives the message handler, the PlayerPrefs key of the counter it raises, the pack
	/// size and the expected business event, which includes the level id set in the test.
	/// </summary>
	[Theory]
	[InlineData("BuyConsumable", "1", 10, "Business, USD, 99, Hint, 10 Hint Pack, 2_1_1_3, , ")]
	[InlineData("BuyConsumableHintsMedium", "1", 30, "Business, USD, 299, Hint, 30 Hint Pack, 2_1_1_3, , ")]
	[InlineData("BuyConsumableHintsLarge", "1", 75, "Business, USD, 599, Hint, 75 Hint Pack, 2_1_1_3, , ")]
	[InlineData("BuyConsumableSolveSmall", "2", 2, "Business, USD, 99, Solve, 2 Solve Pack, 2_1_1_3, , ")]
	[InlineData("BuyConsumableSolveMedium", "2", 6, "Business, USD, 299, Solve, 6 Solve Pack, 2_1_1_3, , ")]
	[InlineData("BuyConsumableSolveLarge", "2", 15, "Business, USD, 599, Solve, 15 Solve Pack, 2_1_1_3, , ")]
	public void BuyingUnpaidChangesNothingAndPaidAddsThePack(string handler, string key, int amount, string businessEvent)
	{
		// Starting at 1 makes the added pack visible: a 10-hint pack must give 11, not 10.
		PlayerPrefs.SetInt(key, 1);
		FsmVariables.GlobalVariables.GetFsmString("LevelID").Value = "2_1_1_3";
		IAPManager store = Started();
		store.gameObject.SendMessage(handler);
		// The first purchase is unpaid, so the fake store fails it and neither the counter nor the
		// analytics events change.
		Assert.Contains(EngineHost.Log, l => l.StartsWith("OnPurchaseFailed: FAIL. Product: 'com.lannetra.wb."));
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Empty(GameAnalytics.Events);

		// Only the next purchase succeeds, so the second send of the same handler is the one that
		// adds the pack.
		StoreHost.PayNextPurchase();
		store.gameObject.SendMessage(handler);
		Assert.Equal(1 + amount, PlayerPrefs.GetInt(key));
		Assert.Equal(1 + amount, key == "1" ? store.hints : store.solves);
		Assert.Equal(": " + (1 + amount), (key == "1" ? store.hintLabel : store.solveLabel).text);
		Assert.Equal(businessEvent, GameAnalytics.Events.Single());
	}

	[Fact]
	public void RestoringNeedsTheStoreAndAnApplePlatform()
	{
		// No frame has run yet, so purchasing is not initialized and restore is refused.
		IAPManager store = Scenes.Store();
		store.RestorePurchases();
		Assert.Equal("RestorePurchases FAIL. Not initialized.", EngineHost.Log.Last());

		// After a frame the store is initialized, but the host platform is still Android, so
		// restore is refused for a different reason.
		EngineHost.Frame();
		store.RestorePurchases();
		Assert.Equal("RestorePurchases FAIL. Not supported on this platform. Current = Android", EngineHost.Log.Last());

		Application.platform = RuntimePlatform.IPhonePlayer;
		store.RestorePurchases();
		// A successful restore writes two log lines, with the start message second to last.
		Assert.Equal("RestorePurchases started ...", EngineHost.Log[EngineHost.Log.Count - 2]);
		Assert.StartsWith("RestorePurchases continuing: True.", EngineHost.Log.Last());
	}

	[Fact]
	public void HudShowsBuyLabelsAtZeroAndCountsOtherwise()
	{
		IAPManager store = Started();
		// With both counts at zero, the count and name labels are blank and the buy labels show;
		// the next frame after the counts change swaps them.
		Assert.Equal(new[] { " ", " ", "Buy Hints", " ", " ", "Buy Solves" }, Texts(store));
		PlayerPrefs.SetInt("1", 3);
		PlayerPrefs.SetInt("2", 2);
		EngineHost.Frame();
		Assert.Equal(new[] { ": 3", "Hint", " ", ": 2", "Solve", " " }, Texts(store));
	}

	static string[] Texts(IAPManager store)
	{
		return new[] { store.hintLabel, store.hintNameLabel, store.hintBuyLabel, store.solveLabel, store.solveNameLabel, store.solveBuyLabel }.Select(l => l.text).ToArray();
	}

	/// <summary>
	/// Each row gives the language id, the level id and the global tutorial variable that should
	/// receive that level id; the same level under the next language id must leave that variable
	/// untouched.
	/// </summary>
	[Theory]
	[InlineData(0, "1_1_1_10", "tut10ID")]
	[InlineData(0, "1_1_1_3", "tut2ID")]
	[InlineData(3, "4_1_1_3", "tut2ID")]
	[InlineData(5, "6_1_1_4", "tut3ID")]
	public void HudMarksTheTutorialLevels(int language, string level, string tutorial)
	{
		IAPManager store = Started();
		FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value = language;
		FsmVariables.GlobalVariables.GetFsmString("LevelID").Value = level;
		EngineHost.Frame();
		Assert.Equal(level, FsmVariables.GlobalVariables.GetFsmString(tutorial).Value);
		FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value = language + 1;
		FsmVariables.GlobalVariables.GetFsmString(tutorial).Value = null;
		EngineHost.Frame();
		Assert.Null(FsmVariables.GlobalVariables.GetFsmString(tutorial).Value);
	}

	[Fact]
	public void RewardedAdAddsAHintAndTheButtonFollowsTheAd()
	{
		IAPManager store = Started();
		Assert.True(store.AdsBtn.activeSelf);
		// The ad fake is available after Start, so this call adds one hint.
		store.showVideoAd();
		Assert.Equal(1, store.hints);
		Assert.True(HZIncentivizedAd.IsAvailable());

		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame();
		Assert.False(HeyzapAds.OnBackPressed());
		// Showing the ad uses it up, so on the next frame the store hides the ad button, and a
		// further showVideoAd leaves the saved count at 1.
		HZIncentivizedAd.Show();
		EngineHost.Frame();
		Assert.False(store.AdsBtn.activeSelf);
		store.showVideoAd();
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
	}

	[Fact]
	public void TwelfthLetterShowsTheMessageThenHidesIt()
	{
		// letterCount is static, so it is cleared here so that counts from other tests don't leak
		// into this one.
		IAPManager.letterCount = 0;
		IAPManager store = Started();
		for (int i = 0; i < 11; i++)
		{
			store.spawnMsg();
		}
		Assert.False(store.UpMsg.activeSelf);
		store.spawnMsg();
		Assert.True(store.UpMsg.activeSelf);
		// Once shown, the message moves upward: y is 517 after the first run and 623 after three
		// more. After another three it is hidden and the static counter is back at 0.
		EngineHost.Run(1);
		Assert.Equal(517f, store.UpMsg.transform.localPosition.y);
		EngineHost.Run(3);
		Assert.Equal(623f, store.UpMsg.transform.localPosition.y);
		Assert.True(store.UpMsg.activeSelf);
		EngineHost.Run(3);
		Assert.False(store.UpMsg.activeSelf);
		Assert.Equal(0, IAPManager.letterCount);
	}

	[Fact]
	public void LinksPopUpsAndQuitReminders()
	{
		IAPManager store = Started();
		store.openURL();
		Assert.Equal(new[] { "market://details?id=com.lannetra.wb" }, EngineHost.OpenedUrls);
		store.ShowPopUp();
		Assert.True(store.tut1.activeSelf);
		store.tut1.SetActive(false);
		store.tutorial1();
		Assert.True(store.tut1.activeSelf);
		// Quitting schedules two reminders, one due in 24 hours and one due in 72 hours.
		store.gameObject.SendMessage("OnApplicationQuit");
		Assert.Equal(2, LocalNotification.Scheduled.Count);
		Assert.StartsWith("#1 in " + TimeSpan.FromHours(24) + ": Interesting Fact - ", LocalNotification.Scheduled[0]);
		Assert.StartsWith("#2 in " + TimeSpan.FromHours(72) + ": Many levels to go - ", LocalNotification.Scheduled[1]);
	}
}
