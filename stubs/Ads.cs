// Stand-ins for the ad plug-ins (Unity Ads and AdMob): no ad service, each ad shown is printed.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
			Console.WriteLine ("Unity Ads initialised");
		}

		public static void Show ()
		{
			Console.WriteLine ("Ad shown: Unity Ads");
		}
	}
}

namespace Prime31
{
	public static class AdMobAndroid
	{
		internal static bool ready;

		// Makes one interstitial ready.
		public static void requestInterstital (string unitId)
		{
			ready = true;
			Console.WriteLine ("Ad requested: AdMob interstitial");
		}

		public static bool isInterstitalReady ()
		{
			return ready;
		}

		// Shows it and uses it up.
		public static void displayInterstital ()
		{
			if (ready) {
				ready = false;
				Console.WriteLine ("Ad shown: AdMob interstitial");
			}
		}
	}
}
