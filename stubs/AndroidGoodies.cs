// Stand-in for Android Goodies' scene helper: actions from the Java side are queued and run on the
// engine stand-in's next frame, the main thread, in order.
using System;
using System.Collections;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
	public static class GoodiesSceneHelper
	{
		public static void Queue(Action action)
		{
			Coroutine.Start(RunNextFrame(action));
		}

		static IEnumerator RunNextFrame(Action action)
		{
			yield return null;
			action();
		}
	}
}
