// Stand-in for the Unity Ads SDK: ready once initialised; a shown ad hands its result to the
// callback, Finished unless the host or a test set another result for the next one.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static ShowResult? nextResult;
		public static readonly List<string> shown = new List<string>();

		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady(string placementId) => isInitialized;
		public static void Show(string placementId) => Show(placementId, null);

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = nextResult ?? ShowResult.Finished;
			nextResult = null;
			shown.Add(placementId);
			Console.WriteLine("Ad " + placementId + ": " + result);
			options?.resultCallback?.Invoke(result);
		}
	}
}
