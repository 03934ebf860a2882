// Stand-in for Unity Ads, an ad service that is not rebuilt: supported, ready once initialized,
// and Show prints "ad shown" and reports the ad finished.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;
		public static bool allowPrecache;
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool isReady() { return initialized; }

		public static void Show(string zoneId, ShowOptions options) {
			Debug.Log("ad shown");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
