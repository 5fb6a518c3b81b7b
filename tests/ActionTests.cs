/*
 * Tests PlayMaker actions and helper classes on EngineHost's scene. Each test enters an action on
 * an owner object through Scenes.Enter with its fields set, then runs frames or calls OnUpdate
 * itself. It then checks the owner's components and the events that the action's Fsm recorded. A
 * frame runs at the clock's current time, then moves it on 0.1 s.
 */
using System.Collections.Generic;
using System.Linq;
using DeadMosquito.AndroidGoodies;
using GameAnalyticsSDK;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ActionTests
{
	readonly GameObject owner;

	/// <summary>
	/// EngineHost's state is static and is reset before each test; Alpha reads the SpriteRenderer
	/// added here.
	/// </summary>
	public ActionTests()
	{
		EngineHost.Reset();
		owner = new GameObject("owner");
		owner.AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// The fade runs from the sprite's starting alpha of 1 down to 0, over 1 s, after a 0.5 s
	/// delay.
	/// </summary>
	LeanTweenAlpha Fade(LeanTweenType ease, LeanTweenAlpha.LTLoop loop, int repeat, FsmEventTarget target = null)
	{
		return Scenes.Enter<LeanTweenAlpha>(owner, a =>
		{
			a.gameObject = new FsmOwnerDefault();
			a.alpha = 0f;
			a.time = 1f;
			a.delay = 0.5f;
			a.easeType = ease;
			a.LoopType = loop;
			a.noOfRepeat = repeat;
			a.onStartEvent = new FsmEvent("started");
			a.onCompleteEvent = new FsmEvent("faded");
			a.onUpdateEventTarget = target;
			a.onUpdateEvent = new FsmEvent("fading");
			a.setIntData = new FsmInt { Value = 7 };
			a.LeanTweenID = new FsmInt();
		});
	}

	float Alpha()
	{
		return owner.GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void LeanTweenAlphaFadesAfterTheDelayAndSendsItsEvents()
	{
		FsmEventTarget target = new FsmEventTarget();
		LeanTweenAlpha fade = Fade(LeanTweenType.easeInQuad, LeanTweenAlpha.LTLoop.once, 0, target);
		Assert.Equal("started", Scenes.Events(fade.Fsm));
		Assert.NotEqual(0, fade.LeanTweenID.Value);
		EngineHost.Run(0.6);
		Assert.Equal(1f, Alpha());
		EngineHost.Run(0.5);
		// Run(0.6) covered the frames at 0 to 0.5 s, all inside the delay. At the 1.0 s frame the
		// fade is 0.5 s in, and easeInQuad gives 0.5² = 0.25, so alpha is 0.75. Three decimals
		// absorb the drift of adding 0.1f to a double clock.
		Assert.Equal(0.75f, Alpha(), 3);
		EngineHost.Run(1);
		Assert.Equal(0f, Alpha());
		var updates = fade.Fsm.SentEvents.Where(e => e.Event.Name == "fading").ToList();
		// Eleven frames fall between 0.5 s and 1.5 s inclusive, the span of the fade.
		Assert.Equal(11, updates.Count);
		Assert.All(updates, e => Assert.Same(target, e.Target));
		Assert.Equal(7, fade.Fsm.EventData.IntData);
		Assert.Equal("faded", fade.Fsm.SentEvents.Last().Event.Name);
		Assert.Single(fade.Fsm.SentEvents, e => e.Event.Name == "faded");
	}

	[Fact]
	public void LeanTweenAlphaRepeatsWithTheLoopTypeChosen()
	{
		LeanTweenAlpha pingPong = Fade(LeanTweenType.linear, LeanTweenAlpha.LTLoop.pingpong, 2);
		// The linear pingpong leg ends at the 1.5 s frame with alpha 0 and no completion yet; the
		// return leg ends at 2.5 s, back at 1.
		EngineHost.Run(1.6);
		Assert.Equal(0f, Alpha());
		Assert.DoesNotContain(pingPong.Fsm.SentEvents, e => e.Event.Name == "faded");
		EngineHost.Run(1);
		Assert.Equal(1f, Alpha());
		Assert.Equal("faded", pingPong.Fsm.SentEvents.Last().Event.Name);

		// Started at 2.6 s, this fade has completed by the 4.1 s frame, one pass after its delay,
		// although its repeat count is 3.
		LeanTweenAlpha once = Fade(LeanTweenType.linear, LeanTweenAlpha.LTLoop.once, 3);
		Assert.NotEqual(pingPong.LeanTweenID.Value, once.LeanTweenID.Value);
		EngineHost.Run(1.6);
		Assert.Equal("faded", once.Fsm.SentEvents.Last().Event.Name);
	}

	[Fact]
	public void SelectionChangedFiresWhileThePopupDiffersFromItsValueOnEntering()
	{
		UIPopupList popup = owner.AddComponent<UIPopupList>();
		popup.value = "English";
		NguiOnSelectionChanged action = Scenes.Enter<NguiOnSelectionChanged>(owner, a =>
		{
			a.NGUIGameObject = new FsmOwnerDefault();
			a.sendEvent = new FsmEvent("changed");
		});
		// An update while the value still equals the one at entering sends nothing; every update
		// after it differs sends the event again.
		action.OnUpdate();
		Assert.Empty(action.Fsm.SentEvents);
		popup.value = "French";
		action.OnUpdate();
		action.OnUpdate();
		Assert.Equal("changed, changed", Scenes.Events(action.Fsm));
	}

	[Fact]
	public void SpriteWidthAndWidgetAlphaAreSetOnceOrEveryFrame()
	{
		UISprite sprite = owner.AddComponent<UISprite>();
		NguiSetSpriteWidth width = Scenes.Enter<NguiSetSpriteWidth>(owner, a => { a.NGUIGameObject = new FsmOwnerDefault(); a.Width = 240; });
		NguiSetWidgetAlpha alpha = Scenes.Enter<NguiSetWidgetAlpha>(owner, a => { a.NGUIGameObject = new FsmOwnerDefault(); a.alpha = 0.25f; a.everyFrame = true; });
		// Both actions apply their value on entering; only the everyFrame one stays unfinished and
		// rewrites alpha on the next update.
		Assert.Equal(240, sprite.width);
		Assert.Equal(0.25f, sprite.alpha);
		Assert.True(width.Finished);
		Assert.False(alpha.Finished);
		sprite.alpha = 1f;
		alpha.OnUpdate();
		Assert.Equal(0.25f, sprite.alpha);
	}

	[Fact]
	public void NguiActionsWithoutATargetChangeNothing()
	{
		UISprite sprite = owner.AddComponent<UISprite>();
		// An empty FsmGameObject leaves the actions without a target, so width 0 and alpha 1 are
		// the sprite's untouched starting values.
		FsmOwnerDefault none = new FsmOwnerDefault { GameObject = new FsmGameObject() };
		Scenes.Enter<NguiSetSpriteWidth>(owner, a => { a.NGUIGameObject = none; a.Width = 240; });
		Scenes.Enter<NguiSetWidgetAlpha>(owner, a => { a.NGUIGameObject = none; a.alpha = 0.25f; });
		NguiOnSelectionChanged changed = Scenes.Enter<NguiOnSelectionChanged>(owner, a => { a.NGUIGameObject = none; a.sendEvent = new FsmEvent("changed"); });
		changed.OnUpdate();
		Assert.Equal(0, sprite.width);
		Assert.Equal(1f, sprite.alpha);
		Assert.Empty(changed.Fsm.SentEvents);
	}

	[Fact]
	public void DialogCallbacksCalledByNameRunOnTheNextFrame()
	{
		List<string> heard = new List<string>();
		// EngineHost.Call matches a method by name and argument count, so each args array must fit
		// the callback. The callbacks are heard only after the next frame, in call order.
		new DialogOnCancelListenerProxy(() => heard.Add("cancel")).Invoke("onCancel", new object[] { null });
		new DialogOnDismissListenerProxy(() => heard.Add("dismiss")).Invoke("onDismiss", new object[] { null });
		DialogOnMultiChoiceClickListenerProxy click = new DialogOnMultiChoiceClickListenerProxy((which, isChecked) => heard.Add(which + " " + isChecked));
		click.Invoke("onClick", new object[] { null, 2, true });
		click.Invoke("onClick", new object[] { null, 4, false });
		Assert.Empty(heard);
		EngineHost.Frame();
		Assert.Equal(new[] { "cancel", "dismiss", "2 True", "4 False" }, heard);
	}

	[Fact]
	public void StudioAndGameNamesGetGrowingSpaces()
	{
		List<Studio> studios = new List<Studio>
		{
			new Studio("Lab", "1", new List<Game> { new Game("Quiz"), new Game("Quiz"), new Game("Grid") }),
			new Studio("Lab", "2", null)
		};
		// Each name gets as many trailing spaces as its place in the list, which keeps repeats
		// distinct. A leading "-" is added unless false is passed, and a null list or a studio
		// with no games gives only "-".
		Assert.Equal(new[] { "-", "Lab", "Lab " }, Studio.GetStudioNames(studios));
		Assert.Equal(new[] { "Lab", "Lab " }, Studio.GetStudioNames(studios, false));
		Assert.Equal(new[] { "-" }, Studio.GetStudioNames(null));
		Assert.Equal(new[] { "-", "Quiz", "Quiz ", "Grid  " }, Studio.GetGameNames(0, studios));
		Assert.Equal(new[] { "-" }, Studio.GetGameNames(1, studios));
		Assert.Equal(new[] { "-" }, Studio.GetGameNames(0, null));
	}
}
