/*
 * Saves coins, experience and an unlocked current weapon, restarts, then checks that only the main
 * menu is open and its labels show the saved values.
 */
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void StartShowsTheMainMenuWithTheSavedValues() {
		data.coins = 4321;
		data.playerExp = 2350;
		data.Game_Player.Weapon[1].unlock = true;
		data.Game_Player.Weapon_Cur = 1;
		data.SaveData();
		// Restarting after SaveData means the assertions test values reloaded from storage, not
		// the fields just set.
		Restart();

		Assert.True(ui.UIMainMenu.activeSelf && ui.CTMainMenu.activeSelf);
		Assert.False(ui.UIGamePlay.activeSelf || ui.CTSetting.activeSelf || ui.CTShop.activeSelf || ui.CTPlayer.activeSelf);
		Assert.Equal("4321", ui.lblMainCoin.text);
		Assert.Equal("Level 2", ui.lblMainLevel.text);
		Assert.Equal(0.35f, ui.spMainExp.fillAmount, 3);
		Assert.Equal("100", ui.lblPriceGrenade.text);
		Assert.Equal("Soldier", ui.lblNameSkin.text);
		Assert.Equal("Rifle", ui.lblNameWeapon.text);
		Assert.Equal("Owned", ui.lblBuyWeapon.text);
	}
}
