// Buys a product from the App Store and, once it is paid, grants what the last part of its id names.
public class PaymentManager {
	public static void buyItem(string productId) {
		if (!ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct (productId)) {
			return;
		}
		GameData gameData = SingletonBehaviour<GameData>.instance;
		switch (productId.Substring (productId.LastIndexOf ('.') + 1)) {
			case "tinycoins": gameData.coins += 1000; break;
			case "smallcoins": gameData.coins += 5000; break;
			case "normalcoins": gameData.coins += 10000; break;
			case "bigcoins": gameData.coins += 25000; break;
			case "hugecoins": gameData.coins += 50000; break;
			case "sadrenaline": gameData.adrenalines += 1; break;
			case "madrenaline": gameData.adrenalines += 5; break;
			case "ladrenaline": gameData.adrenalines += 10; break;
			case "xladrenaline": gameData.adrenalines += 20; break;
			case "unlockall": gameData.unlockAll = true; break;
		}
		gameData.SaveData ();
	}
}
