// Stand-in for LeanTween: an alpha tween runs frame by frame on the engine stand-in's clock,
// moving the object's SpriteRenderer colour alpha to the value given, with its delay, ease,
// repeats and loop type, and calling onUpdate each frame and onComplete at the end.
using System;
using System.Collections;
using UnityEngine;

public enum LeanTweenType
{
	notUsed,
	linear,
	easeInQuad,
	easeOutQuad,
	easeInOutQuad,
	easeInCubic,
	easeOutCubic,
	easeInOutCubic,
	easeInSine,
	easeOutSine,
	easeInOutSine
}

public static class LeanTween
{
	static int lastId;

	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		LTDescr tween = new LTDescr(++lastId, gameObject.GetComponent<SpriteRenderer>(), to, time);
		Coroutine.Start(tween.Run());
		return tween;
	}

	/// <summary>How far along the ease is at t, for t from 0 to 1.</summary>
	internal static float Ease(LeanTweenType ease, float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeOutQuad: return 1 - (1 - t) * (1 - t);
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case LeanTweenType.easeInCubic: return t * t * t;
			case LeanTweenType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
			case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
			default: return t;
		}
	}
}

public class LTDescr
{
	enum Loop { Once, Clamp, PingPong }

	public readonly int id;
	readonly SpriteRenderer renderer;
	readonly float to, time;
	readonly double startTime = EngineHost.Time;
	readonly int startFrame = EngineHost.FrameCount;
	LeanTweenType ease;
	float delay;
	int repeat;
	Loop loop;
	bool useFrames;
	Action onComplete;
	Action<float> onUpdate;

	internal LTDescr(int id, SpriteRenderer renderer, float to, float time)
	{
		this.id = id;
		this.renderer = renderer;
		this.to = to;
		this.time = time;
	}

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	/// <summary>How many passes a clamp or ping-pong loop makes; left at 0, it loops for ever.</summary>
	public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }
	public LTDescr setLoopClamp() { loop = Loop.Clamp; return this; }
	public LTDescr setLoopOnce() { loop = Loop.Once; return this; }
	public LTDescr setLoopPingPong() { loop = Loop.PingPong; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
	/// <summary>The stand-in's clock is never scaled, so estimated time is the game's own time.</summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { return this; }
	/// <summary>Time and delay are counted in frames instead of seconds.</summary>
	public LTDescr setUseFrames(bool useFrames) { this.useFrames = useFrames; return this; }

	float Elapsed()
	{
		return useFrames ? EngineHost.FrameCount - startFrame : (float)(EngineHost.Time - startTime);
	}

	/// <summary>Its settings are made after LeanTween.alpha returns, so it reads them from the next frame on.</summary>
	internal IEnumerator Run()
	{
		float from = float.NaN;
		for (int pass = 1; ; pass++)
		{
			float t = 0f;
			while (t < 1f)
			{
				yield return null;
				float elapsed = Elapsed() - delay - (pass - 1) * time;
				if (elapsed < 0f)
				{
					continue;
				}
				if (float.IsNaN(from))
				{
					from = renderer.color.a;
				}
				t = time > 0f ? Math.Min(1f, elapsed / time) : 1f;
				float eased = LeanTween.Ease(ease, loop == Loop.PingPong && pass % 2 == 0 ? 1f - t : t);
				renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, from + (to - from) * eased);
				onUpdate?.Invoke(renderer.color.a);
			}
			if (loop == Loop.Once || pass == repeat)
			{
				break;
			}
		}
		onComplete?.Invoke();
	}
}
