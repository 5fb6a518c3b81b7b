// Stand-in for the engine's services (UnityEngine): log, saved preferences, levels, screenshots,
// addresses, platform, keys and random numbers. Nothing leaves the process: each request is
// recorded on EngineHost for the host to see.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Log.Add(message + "");
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}

	/// <summary>Kept for the run; a key never set reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		/// <summary>Android unless the host sets another.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int loadedLevel { get; set; }

		public static void LoadLevel(string name)
		{
			EngineHost.LoadedLevels.Add(name);
		}

		public static void LoadLevel(int index)
		{
			EngineHost.LoadedLevels.Add(index);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		/// <summary>Renders nothing: the path is recorded and logged.</summary>
		public static void CaptureScreenshot(string filename)
		{
			EngineHost.Screenshots.Add(filename);
			Debug.Log("Screenshot: " + filename);
		}

		public static void OpenURL(string url)
		{
			EngineHost.OpenedUrls.Add(url);
			Debug.Log("Open URL: " + url);
		}
	}

	/// <summary>Its progress rises by a quarter each frame after the request, and it is done at 1.</summary>
	public class AsyncOperation
	{
		readonly int startFrame = EngineHost.FrameCount;

		public float progress { get { return Math.Min(1f, (EngineHost.FrameCount - startFrame) * 0.25f); } }
		public bool isDone { get { return progress >= 1f; } }
	}

	public enum KeyCode
	{
		A,
		D,
		S,
		Escape
	}

	/// <summary>A key that the host pressed is both down and up during that one frame.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.keysThisFrame.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return EngineHost.keysThisFrame.Contains(key);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>From min up to but not including max; min when the range is empty.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public class AndroidJavaObject
	{
	}

	/// <summary>The Java side calls a proxy's method by its name, through Invoke.</summary>
	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface)
		{
		}

		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			return EngineHost.Call(this, methodName, args) as AndroidJavaObject;
		}
	}
}
