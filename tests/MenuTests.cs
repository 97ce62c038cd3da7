/*
 * Taps the main menu's buttons by name through Program.Do and checks the labels and panels
 * afterwards. Each test begins with no saved prefs, so the starting figures are GameData's
 * initialisers: 1000 coins, 2 grenades, 2 rockets and 1 adrenaline. Restart destroys every object,
 * GameData included, so any value that survives it was read back from PlayerPrefs. Purchases reach
 * the store, which answers unpaid unless a test sets paid.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void SettingsFlipAndAreKeptAfterARestart() {
		Tap("OnSetting", "OnSetSound", "OnSetMusic", "OnSetBlood");
		Assert.True(ui.CTSetting.activeSelf && !ui.CTMainMenu.activeSelf);
		// GameData is rebuilt here, so the three NO labels show that each flag came back from
		// PlayerPrefs.
		Restart();
		Assert.Equal(new[] { "NO", "NO", "NO" }, new[] { ui.lblSound.text, ui.lblMusic.text, ui.lblBlood.text });
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.True(MusicController.get.mute);
		Tap("OnSetSound", "OnSetMusic");
		Assert.Equal(new[] { "YES", "YES" }, new[] { ui.lblSound.text, ui.lblMusic.text });
		Assert.Equal(1f, NGUITools.soundVolume);
		Assert.False(MusicController.get.mute);
	}

	[Fact]
	public void EachShopTabShowsAlone() {
		GameObject[] tabs = { ui.Shop_Coins, ui.Shop_Revives, ui.Shop_Items, ui.Shop_Upgrades };
		Tap("OnShop");
		Assert.True(ui.CTShop.activeSelf && !ui.CTMainMenu.activeSelf);
		string[] taps = { "OnShop_Coin", "OnShop_Revives", "OnShop_Items", "OnShop_Upgrades" };
		// Runs from Upgrades back to Coins, so the first tap has to hide Shop_Coins, which is
		// shown when the scene loads.
		for (int i = 3; i >= 0; i--) {
			Tap(taps[i]);
			Assert.Equal(new[] { tabs[i] }, tabs.Where(t => t.activeSelf));
		}
	}

	[Fact]
	public void MenuJumpsToTheCoinAndRevivesTabs() {
		Tap("OnShopAdrenalines");
		Assert.True(ui.CTShop.activeSelf && ui.Shop_Revives.activeSelf && !ui.CTMainMenu.activeSelf);
		Tap("OnShopCoin");
		Assert.True(ui.Shop_Coins.activeSelf && !ui.Shop_Revives.activeSelf);
	}

	[Fact]
	public void ItemsCostTheirPriceAndNeedTheCoins() {
		Tap("OnBuyGrenade", "OnBuyRocket");
		// Worked: 1000 - 100 for the grenade - 200 for the rocket leaves 700, and each count rises
		// from 2 to 3.
		Assert.Equal(new[] { "700", "3", "3" }, new[] { ui.lblMainCoin.text, ui.lblGrenade.text, ui.lblRocket.text });
		data.coins = 150;
		Tap("OnBuyRocket", "OnBuyGrenade", "OnBuyGrenade");
		// Worked: with 150 coins the 200 rocket is refused, the first grenade leaves 50, and the
		// second grenade, at 100, is refused.
		Assert.Equal(new[] { "50", "4", "3" }, new[] { ui.lblMainCoin.text, ui.lblGrenade.text, ui.lblRocket.text });
	}

	[Fact]
	public void UpgradesRaiseLevelAndPriceUpToLevelFive() {
		data.coins = 50000;
		Tap("OnUpgradeLife", "OnUpgradeGrenade", "OnUpgradeRocket", "OnUpgradeShield");
		// Each first upgrade costs the 2000 set in Game_Shop.
		Assert.Equal(50000 - 4 * 2000, data.coins);
		Assert.All(new[] { ui.lblLifeLevel, ui.lblGrenadeLevel, ui.lblRocketLevel, ui.lblShieldLevel }, l => Assert.Equal("lv.2", l.text));
		Assert.All(new[] { ui.lblPriceLifeLevel, ui.lblPriceGrenadeLevel, ui.lblPriceRocketLevel, ui.lblPriceShieldLevel }, l => Assert.Equal("5000", l.text));
		Tap("OnUpgradeLife", "OnUpgradeLife", "OnUpgradeLife", "OnUpgradeLife");
		// Only three of the four taps charge, 5000, 7500 and 10000, which take life to lv.5; the
		// fourth leaves both level and coins unchanged.
		Assert.Equal(42000 - 5000 - 7500 - 10000, data.coins);
		Assert.Equal(new[] { "lv.5", "12500" }, new[] { ui.lblLifeLevel.text, ui.lblPriceLifeLevel.text });
		data.coins = 4999;
		// 4999 is one coin short of the 5000 shield price.
		Tap("OnUpgradeShield");
		Assert.Equal("lv.2", ui.lblShieldLevel.text);
	}

	[Fact]
	public void PlayerScreenBrowsesBuysAndPutsBackAnUnownedPreview() {
		Tap("OnPlayer", "wait 1", "OnPrevSkin");
		Assert.True(ui.CTPlayer.activeSelf);
		Assert.Equal(0.4f, ui.cam.transform.position.x, 2);
		// Stepping back from Soldier wraps to the last skin: (0 - 1 + 3) % 3 = 2, Commando.
		Assert.Equal(new[] { "Commando", "Price : 3000", "Buy" }, new[] { ui.lblNameSkin.text, ui.lblPriceSkin.text, ui.lblBuySkin.text });
		// Two steps on from Commando reach Ranger at 1500, more than the 1000 coins, so Buy opens
		// the coin shop instead.
		Tap("OnNextSkin", "OnNextSkin", "OnBuySkin");
		Assert.True(ui.CTShop.activeSelf && ui.Shop_Coins.activeSelf);
		Assert.Equal("Soldier", ui.lblNameSkin.text);

		data.coins = 5000;
		Tap("OnPlayer", "OnNextWeapon", "OnBuyWeapon");
		// Rifle costs 2000, leaving 3000 of 5000, and its attSpeed of 80 out of 100 gives the 0.8
		// fill.
		Assert.Equal(new[] { "Rifle", "Owned", "3000" }, new[] { ui.lblNameWeapon.text, ui.lblBuyWeapon.text, ui.lblMainCoin.text });
		Assert.Equal(0.8f, ui.spAttSpeed.fillAmount);
		Tap("OnNextWeapon", "OnMainMenu");
		Assert.Equal("Pistol", ui.lblNameWeapon.text);
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		data.coins = 10000;
		Tap("OnBuyGrenade", "OnBuyRocket", "OnUpgradeRocket", "OnPlayer", "OnNextSkin", "OnBuySkin", "OnMainMenu");
		Restart();
		// Worked: 10000 - 100 - 200 - 2000 for the rocket upgrade - 1500 for Ranger = 6200.
		Assert.Equal(new[] { "6200", "3", "3", "lv.2", "Ranger", "Owned" },
			new[] { ui.lblMainCoin.text, ui.lblGrenade.text, ui.lblRocket.text, ui.lblRocketLevel.text, ui.lblNameSkin.text, ui.lblBuySkin.text });
	}

	[Fact]
	public void EveryPurchaseReachesTheStoreAndUnpaidGrantsNothing() {
		string[] taps = { "OnBuyCoinTiny", "OnBuyCoinSmall", "OnBuyCoinNormal", "OnBuyCoinBig", "OnBuyCoinHuge",
			"OnBuyAdreS", "OnBuyAdreM", "OnBuyAdreL", "OnBuyAdreXL", "OnRemoveAds", "OnUnlockAll", "OnGotoProduct", "OnRestorePurchase" };
		// Expects one "Store: " line for each of the thirteen taps, restore included.
		Assert.Equal(taps.Length, Regex.Matches(Log(taps), "Store: ").Count);
		Assert.Equal(new[] { "1000", "1" }, new[] { ui.lblMainCoin.text, ui.lblAdrenalines.text });
		Assert.False(data.unlockAll);
		// Skip(1) leaves out Soldier, which a new game already owns.
		Assert.DoesNotContain(data.Game_Player.Skin.Skip(1), s => s.unlock);
	}

	[Fact]
	public void PaidPurchasesGrantWhatTheProductNames() {
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.paid = true;
		Tap("OnBuyCoinTiny", "OnBuyAdreM", "OnRemoveAds");
		// Worked: tinycoins adds 1000 to 1000, and madrenaline adds 5 to 1.
		Assert.Equal(new[] { "2000", "6" }, new[] { ui.lblMainCoin.text, ui.lblAdrenalines.text });
		Tap("OnPlayer", "OnNextSkin", "OnUnlockAll");
		// The Ranger previewed before the purchase still reads Buy; stepping on to Commando shows
		// Owned.
		Assert.Equal("Buy", ui.lblBuySkin.text);
		Tap("OnNextSkin");
		Assert.Equal("Owned", ui.lblBuySkin.text);
		Assert.True(data.Game_Player.Weapon.All(w => w.unlock));
	}

	[Fact]
	public void AFinishedVideoPays300Coins() {
		Tap("OnFreeCoins");
		// The video's result comes back at once as Finished, adding 300 to 1000; the same figure
		// after Restart shows that it was saved.
		Assert.Equal("1300", ui.lblMainCoin.text);
		Restart();
		Assert.Equal("1300", ui.lblMainCoin.text);
	}

	[Fact]
	public void LeaderboardShowsTheBoardThatTheSceneSet() {
		// high_scores is the leaderboardID that Program.LoadLevel sets on the scene.
		Assert.Contains("Leaderboard shown: high_scores", Log("OnLeaderboard"));
	}
}
