// Stand-in for the engine's player loop (UnityEngine): the host's side. The host makes objects and
// components, then runs frames on a simulated clock: each frame calls Start once before a
// behaviour's first Update, then Update, then resumes the coroutines and Invokes whose time has
// come. What the scripts ask of the engine (levels, screenshots, addresses, log lines) is recorded
// here for the host to see. The first frame runs at time 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Invocation
		{
			public double at;
			public MonoBehaviour target;
			public string method;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static double Time { get; private set; }
		public static int FrameCount { get; private set; }
		public static readonly List<string> Log = new List<string>();
		public static readonly List<object> LoadedLevels = new List<object>();
		public static readonly List<string> Screenshots = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>The key is pressed and released during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		/// <summary>Runs one frame at the current time, then moves the clock on by deltaTime.</summary>
		public static void Frame(float deltaTime = 0.1f)
		{
			FrameCount++;
			keysThisFrame.Clear();
			keysThisFrame.UnionWith(pressed);
			pressed.Clear();
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeSelf)
				.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "Update");
			}
			Coroutine.ResumeDue();
			foreach (Invocation due in invokes.Where(i => i.at <= Time + 1e-4).ToList())
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			Time += deltaTime;
		}

		/// <summary>Runs frames until the simulated clock has moved on by that many seconds.</summary>
		public static void Run(double seconds, float deltaTime = 0.1f)
		{
			double end = Time + seconds - 1e-4;
			while (Time < end)
			{
				Frame(deltaTime);
			}
		}

		/// <summary>Empties the scene and every record, as a fresh start of the game.</summary>
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			pressed.Clear();
			keysThisFrame.Clear();
			Coroutine.running.Clear();
			Time = 0;
			FrameCount = 0;
			Log.Clear();
			LoadedLevels.Clear();
			Screenshots.Clear();
			OpenedUrls.Clear();
			PlayerPrefs.values.Clear();
			Application.platform = RuntimePlatform.Android;
			Application.loadedLevel = 0;
			Analytics.Analytics.Events.Clear();
			HutongGames.PlayMaker.FsmVariables.GlobalVariables = new HutongGames.PlayMaker.FsmVariables();
			Purchasing.StoreHost.Reset();
			Heyzap.HZIncentivizedAd.Reset();
			GameAnalyticsSDK.GameAnalytics.Events.Clear();
			LocalNotification.Scheduled.Clear();
		}

		/// <summary>Calls a method by name, whatever its access, with as many arguments as given.</summary>
		internal static object Call(object target, string method, params object[] args)
		{
			MethodInfo found = target.GetType()
				.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			return found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
