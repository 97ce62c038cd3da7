/*
 * Plays runs by tapping OnPlay and waiting in whole frames at 50 a second, with "hit" and "die"
 * setting the player's flags as a zombie would. The tests expect about 10 metres a second, so a
 * score after N seconds is checked over a range of one. numScore truncates the summed float
 * distance, and a total that falls just below a whole number reads one lower.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest {
	[Fact]
	public void PlayShowsTheHudAndThePlayerRuns() {
		Tap("OnPlay", "wait 2");
		Assert.True(ui.UIGamePlay.activeSelf && ui.CTGamePlay.activeInHierarchy && !ui.UIMainMenu.activeSelf);
		Assert.Equal(UIManager.eGameStage.GamePlay, ui.GameStage);
		Assert.True(PlayerInfo.get.transform.GetChild(0).GetComponent<Animator>().GetBool("Run"));
		// Two seconds is 100 frames.
		Assert.InRange(PlayerInfo.get.numScore, 19, 20);
	}

	[Fact]
	public void ReloadShowsItsMessageUntilTheGunIsLoaded() {
		Tap("OnPlay", "OnReload", "wait 1");
		Assert.True(ui.lblMessage.activeSelf);
		Assert.Equal("Reloading Bullets", ui.lblText.text);
		// reloadTime is 2 seconds; by now 2.1 seconds have passed in all.
		Tap("wait 1.1");
		Assert.False(ui.lblMessage.activeSelf);
	}

	[Fact]
	public void GrenadesAndRocketsAreUsedUntilNoneAreLeft() {
		Tap("OnPlay", "OnThrowGrenade", "OnShootRocket", "OnShootRocket", "OnShootRocket");
		// Each use also takes one from the saved count; the third rocket finds none carried and
		// changes nothing.
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { PlayerInfo.get.numGrenade, PlayerInfo.get.numRocket, data.grenade, data.rocket });
	}

	[Fact]
	public void AHitFlashesTheBlood() {
		TweenAlpha fade = ui.spBlood.GetComponent<TweenAlpha>();
		// Disabled and at its end beforehand, so the checks below pass only if the hit restarted
		// the fade.
		fade.enabled = false;
		fade.tweenFactor = 1f;
		Tap("OnPlay", "hit", "wait 0.02");
		Assert.Equal(1f, ui.spBlood.GetComponent<UISprite>().alpha);
		Assert.True(fade.enabled && fade.tweenFactor == 0f);
		Assert.False(PlayerInfo.get.isHit);
	}

	[Fact]
	public void PauseFreezesTheRunButNotInTheMenuOrAfterDeath() {
		Tap("OnPause");
		// In the main menu a pause tap opens nothing.
		Assert.False(ui.UIPause.activeSelf);
		Tap("OnPlay", "wait 1", "OnPause", "wait 1");
		Assert.True(ui.UIPause.activeSelf);
		// While paused, timeScale 0 gives a deltaTime of 0, so only the first second adds
		// distance.
		Assert.InRange(PlayerInfo.get.numScore, 9, 10);
		Tap("OnResume", "wait 1");
		Assert.False(ui.UIPause.activeSelf);
		Assert.InRange(PlayerInfo.get.numScore, 19, 20);
		Tap("die", "wait 0.1", "OnPause");
		Assert.False(ui.UIPause.activeSelf);
		// After death a pause tap leaves timeScale at 1, so frames keep running.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void DeathCountsDownAndAnAdrenalineRevives() {
		Tap("OnPlay", "die", "wait 1.5");
		Assert.True(ui.CTEnd.activeSelf && ui.End_Revive.activeSelf);
		// The one shot left is the adrenaline a new game starts with.
		Assert.Equal(new[] { "Available Shots : 1", "3" }, new[] { ui.lblRevive.text, ui.lblCoolDown.text });
		Assert.Equal(0.7f, ui.spProg.fillAmount, 2);
		Tap("OnRevive", "wait 1");
		Assert.True(ui.CTGamePlay.activeSelf && !ui.CTEnd.activeSelf);
		// The player died right after OnPlay, so these metres come from the second after the
		// revive.
		Assert.InRange(PlayerInfo.get.numScore, 9, 10);
		Assert.Equal(0, data.adrenalines);
	}

	[Fact]
	public void WithoutAdrenalineReviveOpensTheShopAndClosingItCountsDownAgain() {
		data.adrenalines = 0;
		Tap("OnPlay", "die", "wait 1");
		Assert.Equal("Get Adrenaline To Revive!", ui.lblRevive.text);
		Tap("OnRevive", "wait 10");
		Assert.True(ui.ShopInGame_Revive.activeSelf && !ui.CTEnd.activeSelf);
		Tap("OnCloseShopInGame", "wait 0.5");
		Assert.True(ui.CTEnd.activeSelf && ui.End_Revive.activeSelf && !ui.ShopInGame_Revive.activeSelf);
		Assert.Equal("4", ui.lblCoolDown.text);
	}

	[Fact]
	public void TheSummaryAddsTheRunsScoreOnceAndOffersTheDiscount() {
		data.playerExp = 1990;
		Tap("OnPlay", "wait 2", "die", "wait 4", "wait 2");
		// Worked: 1990 saved plus a run of about 20 passes 2000, which gives Level 2 and a bar
		// showing the exp above 2000 per thousand.
		int exp = 1990 + PlayerInfo.get.numScore;
		Assert.True(ui.End_Summary.activeSelf && ui.UIDiscount.activeSelf && !ui.CTGamePlay.activeSelf);
		Assert.Equal("Level 2", ui.lblLevel.text);
		Assert.Equal((exp - 2000) * 0.001f, ui.spExp.fillAmount, 3);
		Tap("OnCloseDiscount");
		Assert.False(ui.UIDiscount.activeSelf);
		ui.UIDiscount.SetActive(true);
		// Unpaid, the unlockall product grants nothing, but the discount panel still closes.
		Assert.Contains("unlockall unpaid", Log("OnGotoProduct"));
		Assert.False(ui.UIDiscount.activeSelf || data.unlockAll);
		Restart();
		// Equal after Restart: the score was added once and saved.
		Assert.Equal(exp, data.playerExp);
	}

	[Fact]
	public void PlayAgainStartsANewRunAndMainMenuShowsTheSavedExp() {
		Tap("OnPlay", "wait 2", "die", "wait 5", "OnPlayAgain", "wait 0.1");
		Assert.True(ui.UIGamePlay.activeSelf && ui.GameStage == UIManager.eGameStage.GamePlay);
		Tap("die", "wait 5", "OnGotoMainMenu", "wait 0.1");
		Assert.True(ui.UIMainMenu.activeSelf && ui.GameStage == UIManager.eGameStage.MainMenu);
		// About 20 metres from the first run plus about 1 from the 0.1 seconds of the second.
		Assert.InRange(data.playerExp, 20, 21);
		// The main menu bar shows playerExp per thousand.
		Assert.Equal(data.playerExp * 0.001f, ui.spMainExp.fillAmount, 3);
	}
}
