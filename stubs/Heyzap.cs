// Stand-in for the Heyzap ads SDK: no ad network. A fetch makes a rewarded ad available, showing
// puts it on screen, and the back button closes it.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options)
		{
			Debug.Log("Heyzap started for " + publisherId);
		}

		/// <summary>Closes an ad on screen; says whether there was one.</summary>
		public static bool OnBackPressed()
		{
			bool wasShowing = HZIncentivizedAd.showing;
			HZIncentivizedAd.showing = false;
			return wasShowing;
		}
	}

	public static class HZIncentivizedAd
	{
		static bool available;
		internal static bool showing;

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			showing = available;
			available = false;
		}

		internal static void Reset()
		{
			available = showing = false;
		}
	}
}
