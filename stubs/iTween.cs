// Stand-in for iTween: MoveTo moves an object frame by frame on the engine stand-in's clock to the
// x, y and z given, over the time given, locally when islocal is set, with the easeType named
// (the eases that the LeanTween stand-in computes, by the same names).
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Coroutine.Start(Move(target.transform, args));
	}

	static IEnumerator Move(Transform transform, Hashtable args)
	{
		bool local = args["islocal"] is bool && (bool)args["islocal"];
		Vector3 from = local ? transform.localPosition : transform.position;
		Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		float time = Get(args, "time", 1f);
		LeanTweenType ease;
		Enum.TryParse(args["easeType"] as string, out ease);
		double start = EngineHost.Time;
		for (float t = 0f; t < 1f; )
		{
			yield return null;
			t = time > 0f ? Math.Min(1f, (float)(EngineHost.Time - start) / time) : 1f;
			Vector3 position = from + (to - from) * LeanTween.Ease(ease, t);
			if (local)
			{
				transform.localPosition = position;
			}
			else
			{
				transform.position = position;
			}
		}
	}

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}
}
