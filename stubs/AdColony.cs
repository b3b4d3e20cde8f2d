// Stand-in for the AdColony ad service (Prime31's plug-in): it plays no video. A configured zone
// has one while videoAvailable, which the example and the tests set, is true.
using System;
using UnityEngine;

namespace Prime31
{
	public static class AdColony
	{
		public static Action<bool> OnVideoFinished;
		public static Action<bool, string, int> OnV4VCResult;
		public static bool videoAvailable;
		static string[] zones = { };

		public static void Configure (string appVersion, string appId, params string[] zoneIds)
		{
			zones = zoneIds;
		}

		public static bool IsV4VCAvailable (string zoneId)
		{
			return videoAvailable && Array.IndexOf (zones, zoneId) >= 0;
		}

		public static void ShowV4VC (bool showPrePopup, string zoneId)
		{
			Debug.Log ("AdColony: V4VC video shown in zone " + zoneId);
			OnVideoFinished (true);
			OnV4VCResult (true, "Hint", 1);
		}
	}
}
