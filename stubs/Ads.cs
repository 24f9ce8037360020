// Stand-ins for the ConsoliAds and Chartboost ad SDKs: plain. Showing an ad prints a line; Chartboost
// has an interstitial only once one was cached.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	static ConsoliAds instance;
	public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

	public void ShowInterstitial (int sceneIndex) {
		Debug.Log("ConsoliAds interstitial " + sceneIndex);
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial (CBLocation location) { return cached.Contains(location); }
		public static void cacheInterstitial (CBLocation location) { cached.Add(location); }
		public static void showInterstitial (CBLocation location) {
			cached.Remove(location);
			Debug.Log("Chartboost interstitial");
		}
	}
}
