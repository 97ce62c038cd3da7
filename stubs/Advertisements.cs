// Stand-in for Unity Ads, an ad service: always supported, ready once initialized, and every video
// is watched through to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported {
			get { return true; }
		}

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode) {
			isInitialized = true;
		}

		public static bool IsReady(string placementId) {
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options) {
			Debug.Log("Ad shown: " + placementId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
