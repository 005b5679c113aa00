// Stand-in for the Unity Ads service (not its code): no ad is fetched; Show prints that an ad is
// shown, counts the shows and answers the callback as a finished ad.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static int shows;

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
		}

		public static void Show(string placementId, ShowOptions options)
		{
			shows++;
			Console.WriteLine("[ad] an ad is shown (" + shows + " so far)");
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
