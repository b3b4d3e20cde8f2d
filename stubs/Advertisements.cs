// Stand-in for the Unity Ads service: it plays no video. One is ready while ready, which the
// example and the tests set, is true; it ends with result, Finished unless a test sets it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized, ready;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady ()
		{
			return isInitialized && ready;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Unity Ads: video shown");
			options.resultCallback (result);
		}
	}
}
