// Stand-in for the GameAnalytics SDK: each event is recorded with its values and logged, nothing
// is sent.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public class GA_Progression
	{
		public enum GAProgressionStatus
		{
			Undefined = 0,
			GAProgressionStatusStart = 1,
			GAProgressionStatusComplete = 2,
			GAProgressionStatusFail = 3
		}
	}

	public static class GameAnalytics
	{
		public static readonly List<string> Events = new List<string>();

		public static void NewProgressionEvent(GA_Progression.GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
		{
			Record("Progression", progressionStatus, progression01, progression02, progression03);
		}

		public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
		{
			Record("Business", currency, amount, itemType, itemId, cartType, receipt, signature);
		}

		static void Record(params object[] values)
		{
			string line = string.Join(", ", values);
			Events.Add(line);
			Debug.Log("GameAnalytics: " + line);
		}
	}
}
