// Stand-in for the Game Center and App Store plug-in, sign-in and billing services. Game Center holds
// no scores, so every score load fails; the store charges nobody, so every purchase answers unpaid
// and nothing is restored. Only a test's own call sets paid.
using System;
using UnityEngine;

public enum GK_TimeSpan {
	TODAY,
	WEEK,
	ALL_TIME,
}

public enum GK_CollectionType {
	GLOBAL,
	FRIENDS,
}

public class ISN_Result {
	public bool IsSucceeded;
}

public class GK_Score {
	public long LongScore;
}

public class GK_Leaderboard {
	public GK_Score GetScore(int rank, GK_TimeSpan timeSpan, GK_CollectionType collection) {
		return null;
	}
}

public static class GameCenterManager {
	public static bool IsInitialized;
	public static Action<ISN_Result> OnScoresListLoaded;

	public static void Init() {
		IsInitialized = true;
	}

	public static void LoadScore(string leaderboardId, int from, int to, GK_TimeSpan timeSpan, GK_CollectionType collection) {
		OnScoresListLoaded(new ISN_Result());
	}

	public static void ShowLeaderboard(string leaderboardId) {
		Debug.Log("Leaderboard shown: " + leaderboardId);
	}

	public static GK_Leaderboard GetLeaderboard(string leaderboardId) {
		return null;
	}
}

public class ISN_Singleton<T> where T : new() {
	public static readonly T Instance = new T();
}

public class IOSInAppPurchaseManager {
	public bool paid;

	// Answers whether the product was paid for.
	public bool BuyProduct(string productId) {
		Debug.Log("Store: " + productId + (paid ? " paid" : " unpaid"));
		return paid;
	}

	public void RestorePurchases() {
		Debug.Log("Store: no purchases to restore");
	}
}
