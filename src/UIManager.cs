/*
 * Runs the menu and in-game interface of one scene. It switches panels, eases the camera between a
 * menu view and a player view, copies GameData values into labels and spends coins in the shop.
 * GameStage decides the per-frame work: in MainMenu, Update reads static GameData flags set before
 * a scene reload to jump straight into play or the adrenaline shop; in GamePlay it watches
 * WeaponLauncher and PlayerInfo to show reload, hit and death effects. A death starts a revive
 * countdown that ends in the summary unless OnRevive spends an adrenaline. Each purchase or
 * setting change saves GameData and then calls RefreshUI so the labels match the data.
 */
using UnityEngine;

using VacuumShaders.CurvedWorld;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {

	// enum
	public enum eGameStage {
		MainMenu,
		GamePlay,
		Pause,
	}

	public enum eMainMenu {
		CTMainMenu,
		CTSetting,
		CTShop,
		CTPlayer,
	}

	public enum eShop {
		Coins,
		Revives,
		Items,
		Upgrades,
	}

	/// <summary>
	/// Chooses which branch Update runs. Start sets it to MainMenu, and OnPlay is the only shown
	/// place that sets GamePlay.
	/// </summary>
	public eGameStage GameStage;
	private eMainMenu mainMenu;
	private eShop shop;

	private Vector3 mainCamPos;
	private Vector3 playerCamPos;
	public Camera cam;

	/// <summary>
	/// Camera target selector read by FixedUpdate: 0 means mainCamPos (set by OnMainMenu), 1 means
	/// playerCamPos (set by OnPlayer).
	/// </summary>
	int camPos;

	GameData gameData;

	// Game Center
	[Header("Game Center")]
	public string leaderboardID;
	
	// MainMenu
	[Header("MainMenu")]
	public UILabel lblMainCoin;
	public UILabel lblMainLevel;
	public UISprite spMainExp;
	public GameObject UIDiscount;

	public GameObject UIMainMenu;
	public GameObject CTMainMenu;
		public GameObject CTSetting;
		public GameObject CTShop;
			public GameObject Shop_Coins;
			public GameObject Shop_Revives;
			public GameObject Shop_Items;
			public GameObject Shop_Upgrades;

		public GameObject CTPlayer;

	// GamePlay
	
	// GamePlay Start
	public GameObject UIGamePlay;
		public GameObject CTGamePlay;

		public GameObject CTEnd;
			public GameObject End_Revive;
			public GameObject ShopInGame_Revive;
			public UILabel lblCoolDown;
			public GameObject End_Summary;

		public GameObject UIPause;

	public UILabel lblSound;
	public UILabel lblMusic;
	public UILabel lblBlood;

	public UILabel lblBuySkin;
	public UILabel lblNameSkin;
	public UILabel lblPriceSkin;
	public UIButton btnPlayerBack;

	public UILabel lblBuyWeapon;
	public UILabel lblNameWeapon;
	public UILabel lblPriceWeapon;
	public UISprite spAttSpeed;
	public UISprite spMag;
	public UISprite spReloadSpeed;
	public UISprite spDamage;

	public UILabel lblAdrenalines;
	public UILabel lblGrenade;
	public UILabel lblRocket;
	public UILabel lblPriceGrenade;
	public UILabel lblPriceRocket;
	public UILabel lblPriceLifeLevel;
	public UILabel lblPriceGrenadeLevel;
	public UILabel lblPriceRocketLevel;
	public UILabel lblPriceShieldLevel;
	public UILabel lblLifeLevel;
	public UILabel lblGrenadeLevel;
	public UILabel lblRocketLevel;
	public UILabel lblShieldLevel;

	[Header("GamePlay")]
	public GameObject lblMessage;
	public UILabel lblText;
	public GameObject spBlood;
	public GameObject spBloodSub;

	bool bReloading;
	Animator anim;

	public UILabel lblAdrenalinesInGame;
	public UILabel lblLevel;
	public UISprite spExp;
	public UILabel lblRevive;
	public UISprite spProg;

	// Start
	void Awake() {
		// Initializes the leaderboard service only once per run and stores the inspector
		// leaderboard ID in GlobalVals. InitHiScore, OnLeaderboard and OnScoresListLoaded all read
		// that stored ID.
		if (GameCenterManager.IsInitialized == false) {		
            GameCenterManager.Init();
			GlobalVals.GC_LB = leaderboardID;
		}
		
		// Cached here in Awake so that Start and every handler can use gameData without looking up
		// the singleton again.
		if (gameData == null) {
			gameData = SingletonBehaviour<GameData>.instance;
		}
    }
	
	void Start() {
		string gameId = "YOUR_UNITY_ADS_GAME_ID";
		// Initializes ads only when the platform supports them and they are not already running.
		// The false argument turns test mode off.
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize(gameId, false);
		}
		MusicController.get.PlayMusic(0);
		InitHiScore ();
		
		// Starts with the reload message hidden and the blood overlay fully transparent, so
		// neither shows until Update triggers it.
		lblMessage.SetActive (false);
		spBlood.GetComponent<UISprite>().alpha = 0f;
		
        // init value start game
		GameStage = eGameStage.MainMenu;

		// OnMainMenu also reverts any previewed but unowned skin or weapon, refreshes the labels,
		// saves, hides the sub-panels and sets camPos to 0.
		ShowUIMainMenu ();
		OnMainMenu ();

		mainCamPos = new Vector3(0,2,-3.5f);
		playerCamPos = new Vector3(0.4f,2,-3.5f);

		// Fills the revive countdown so the first death starts from the full maxRevive seconds.
		ctRevive = maxRevive;

		// Whole thousands of playerExp give the level and the remainder gives the bar. For
		// example, 2350 exp shows "Level 2" with the bar 0.35 full.
		lblMainLevel.text = "Level " + (gameData.playerExp / 1000);
		spMainExp.fillAmount = (gameData.playerExp % 1000) * 0.001f;
		UIDiscount.SetActive (false);

		RefreshUI ();

		// Time.timeScale is global and is kept across scene loads, so a reload made while paused
		// (OnPause sets it to 0) would otherwise start frozen.
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Moves the camera 10% of the remaining distance toward its target on each physics step, which
	/// gives an eased slide that only runs on the main menu.
	/// </summary>
	void FixedUpdate() {
		if (GameStage == eGameStage.MainMenu) {
			if (camPos == 0) {
				cam.transform.position = Vector3.Lerp(cam.transform.position, mainCamPos, 0.1f);
			}
			else {
				cam.transform.position = Vector3.Lerp(cam.transform.position, playerCamPos, 0.1f);
			}
		}
	}
	
	/// <summary>
	/// bInRevive is true while the end panel's revive countdown runs. bShopInGame freezes that
	/// countdown while the in-game adrenaline shop is open.
	/// </summary>
	bool bInRevive = false;
	bool bShopInGame = false;
	public bool ctComp = false, buyFromGamePlay = false;
	void Update () {
		switch (GameStage) {
			case eGameStage.MainMenu :
				// These static flags outlive the scene reload done by OnPlayAgain. Each one is
				// cleared before it is acted on, so it fires only once.
				if (GameData.bComeFromGamePlay) {
					GameData.bComeFromGamePlay = false;
					OnPlay();
				}
				else if (GameData.bComeFromRevive) {
					GameData.bComeFromRevive = false;
					OnShopAdrenalines();
				}
				break;
				
			case eGameStage.GamePlay :
				// effect reload
				if (bReloading == false) {
					if (WeaponLauncher.get.reloading == true) {
						bReloading = true;
						lblMessage.SetActive (true);
						lblText.text = "Reloading Bullets";
					}
				}
				else {
					if (WeaponLauncher.get.reloading == false) {
						bReloading = false;
						lblMessage.SetActive (false);
						lblText.text = "";
					}
				}
				
				// effect blood
				if (PlayerInfo.get.isHit == true) {
					PlayerInfo.get.isHit = false;
					spBlood.GetComponent<TweenAlpha>().enabled = true;
					spBlood.GetComponent<UISprite>().alpha = 1f;
					spBlood.GetComponent<TweenAlpha>().ResetToBeginning();
					spBlood.GetComponent<TweenAlpha>().PlayForward();
					spBloodSub.GetComponent<TweenPosition>().ResetToBeginning();
					spBloodSub.GetComponent<TweenPosition>().PlayForward();
				}
				
				// Once ctComp is set, the death and revive checks stop and the summary that
				// OnSummary showed stays up.
				if (!ctComp) {
					// revive start
					if (!bInRevive) {
						// check zombie hit player
						if (PlayerInfo.get.die == true) {
							ShowCTEnd();
							bInRevive = true;
						}
					}
					else {
						if (!bShopInGame) {
							// Counts down in scaled time, so a paused game does not tick. An open
							// in-game shop also stops the countdown.
							ctRevive -= Time.deltaTime;
						}
						
						// The countdown ends at 1, not 0. Starting from 5, the label shows 4, 3, 2
						// and 1 (rounded down) before the summary appears.
						if (ctRevive <= 1f) {
							ctComp = true;
							OnSummary();
						}
						else {
							lblCoolDown.text = Mathf.Floor(ctRevive).ToString();
							CalRevive();
						}
					}
				}
				break;
		}
	}

	// init UI
	int skinBack, weaponBack;
	/// <summary>
	/// Rebuilds every shop and player label from gameData for the current skin and weapon, then
	/// refreshes settings, general values and purchase counts.
	/// </summary>
	void RefreshUI() {
		// shop
		lblNameSkin.text = gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].name;
		lblPriceSkin.text = "Price : " + gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].price;
		if (gameData.Game_Player.Skin[gameData.Game_Player.Skin_Cur].unlock) {
			lblBuySkin.text = "Owned";
		}
		else {
			lblBuySkin.text = "Buy";
		}
		
		lblNameWeapon.text = gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].name;
		lblPriceWeapon.text = "Price : " + gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].price;
		// Weapon stats are treated as 0–100 values. For example, an attSpeed of 75 fills the bar
		// to 0.75.
		spAttSpeed.fillAmount = gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].attSpeed / 100f;
		spMag.fillAmount = gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].mag / 100f;
		spReloadSpeed.fillAmount = gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].reloadSpeed / 100f;
		spDamage.fillAmount = gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].damage / 100f;
		if (gameData.Game_Player.Weapon[gameData.Game_Player.Weapon_Cur].unlock) {
			lblBuyWeapon.text = "Owned";
		}
		else {
			lblBuyWeapon.text = "Buy";
		}

		RefreshSetting ();

		RefreshGenaral ();

		RefreshPurchase ();
	}
	
	void ShowUIMainMenu() {
		UIMainMenu.SetActive (true);
		ShowCTMainMenu ();
	}
	
	void HideUIMainMenu() {
		UIMainMenu.SetActive (false);
	}
	
	void ShowCTMainMenu() {
		CTMainMenu.SetActive (true);
	}
	
	void HideCTMainMenu() {
		CTMainMenu.SetActive (false);
	}
	
	void ShowCTSetting() {
		CTSetting.SetActive (true);
	}
	
	void HideCTSetting() {
		CTSetting.SetActive (false);
	}
	
	void ShowCTShop() {
		CTShop.SetActive (true);
	}
	
	void HideCTShop() {
		CTShop.SetActive (false);
	}
	
	/// <summary>
	/// Each shop tab method turns on one of the four tab panels and turns the other three off, so
	/// only one tab shows at a time.
	/// </summary>
	void ShowShop_Coins() {
		Shop_Coins.SetActive (true);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (false);
	}
	
	void ShowShop_Revives() {
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (true);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (false);
	}
	
	void ShowShop_Items() {
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (true);
		Shop_Upgrades.SetActive (false);
	}
	
	void ShowShop_Upgrades() {
		Shop_Coins.SetActive (false);
		Shop_Revives.SetActive (false);
		Shop_Items.SetActive (false);
		Shop_Upgrades.SetActive (true);
	}
	
	void ShowCTPlayer() {
		CTPlayer.SetActive (true);
	}
	
	void HideCTPlayer() {
		CTPlayer.SetActive (false);
	}
	
	
	
	// general update
	void RefreshGenaral() {
		lblMainCoin.text = gameData.coins.ToString ();
		
		lblGrenade.text = gameData.grenade.ToString ();
		lblRocket.text = gameData.rocket.ToString ();
		lblPriceGrenade.text = gameData.Game_Shop.price_grenade.ToString ();
		lblPriceRocket.text = gameData.Game_Shop.price_rocket.ToString ();
		
		lblPriceLifeLevel.text = gameData.Game_Shop.price_life_level.ToString ();
		lblPriceGrenadeLevel.text = gameData.Game_Shop.price_grenade_level.ToString ();
		lblPriceRocketLevel.text = gameData.Game_Shop.price_rocket_level.ToString ();
		lblPriceShieldLevel.text = gameData.Game_Shop.price_shield_level.ToString ();
		
		lblLifeLevel.text = "lv." + gameData.levelLife.ToString ();
		lblGrenadeLevel.text = "lv." + gameData.levelGrenade.ToString ();
		lblRocketLevel.text = "lv." + gameData.levelRocket.ToString ();
		lblShieldLevel.text = "lv." + gameData.levelShield.ToString ();
		
		// Above level 1 the upgrade price is recomputed as level × 2500 and written back to
		// Game_Shop. For example, level 3 costs 7500. At level 1 the stored price is kept.
		if (gameData.levelLife > 1) {
			gameData.Game_Shop.price_life_level = gameData.levelLife * 2500;
			lblPriceLifeLevel.text = gameData.Game_Shop.price_life_level.ToString ();
		}
		if (gameData.levelGrenade > 1) {
			gameData.Game_Shop.price_grenade_level = gameData.levelGrenade * 2500;
			lblPriceGrenadeLevel.text = gameData.Game_Shop.price_grenade_level.ToString ();
		}
		if (gameData.levelRocket > 1) {
			gameData.Game_Shop.price_rocket_level = gameData.levelRocket * 2500;
			lblPriceRocketLevel.text = gameData.Game_Shop.price_rocket_level.ToString ();
		}
		if (gameData.levelShield > 1) {
			gameData.Game_Shop.price_shield_level = gameData.levelShield * 2500;
			lblPriceShieldLevel.text = gameData.Game_Shop.price_shield_level.ToString ();
		}

		// When GameData's unlockAll flag is set, GameData.UnlockAll is called on every general
		// refresh.
		if (gameData.unlockAll) {
			gameData.UnlockAll();
		}

		// Pushes the grenade and rocket counts into the player only when a PlayerInfo exists.
		if (PlayerInfo.get != null) {
			PlayerInfo.get.numGrenade = gameData.grenade;
			PlayerInfo.get.numRocket = gameData.rocket;
		}
	}

	void RefreshSetting() {
		
		// Applies the stored settings as well as labelling them: sound sets the NGUI sound volume
		// to 1 or 0, and music mutes or unmutes MusicController.
		if (gameData.Game_Setting.bSound == true) {
			lblSound.text = "YES";
			NGUITools.soundVolume = 1f;
		}
		else {
			lblSound.text = "NO";
			NGUITools.soundVolume = 0f;
		}
		
		
		
		if (SingletonBehaviour<GameData>.instance.Game_Setting.bMusic == true) {
			lblMusic.text = "YES";
			MusicController.get.mute = false;
		}
		else {
			lblMusic.text = "NO";
			MusicController.get.mute = true;			
		}
		
		if (SingletonBehaviour<GameData>.instance.Game_Setting.bBlood == true) {
			lblBlood.text = "YES";
		}
		else {
			lblBlood.text = "NO";
		}
	}
	
	public void ShowUIGamePlay() {
		UIGamePlay.SetActive (true);
	}
	
	public void HideUIGamePlay() {
		UIGamePlay.SetActive (false);
	}
	
	public void ShowCTEnd() {
		CTEnd.SetActive (true);
		ShowEndRevive ();
	}

	/// <summary>
	/// Hides the revive and summary sub-panels along with their container, so the next ShowCTEnd
	/// starts from the revive view.
	/// </summary>
	public void HideCTEnd() {
		CTEnd.SetActive (false);
		End_Revive.SetActive (false);
		End_Summary.SetActive (false);
	}

	public void ShowCTGamePlay() {
		CTGamePlay.SetActive (true);
	}
	
	public void HideCTGamePlay() {
		CTGamePlay.SetActive (false);
	}	
	
	public void ShowEndRevive() {
		End_Revive.SetActive (true);
		End_Summary.SetActive (false);
		SetRevive ();
	}

	public void ShowCTShopInGame() {
		ShopInGame_Revive.SetActive (true);
	}
	
	public void HideCTShopInGame() {
		ShopInGame_Revive.SetActive (false);
	}

	/// <summary>
	/// Returns from the in-game shop to the end panel with a fresh 5-second countdown. When
	/// buyFromGamePlay is set, it also tries OnRevive at once and clears the flag.
	/// </summary>
	public void OnCloseShopInGame() {
		if (buyFromGamePlay) {
			buyFromGamePlay = false;
			bInRevive = true;
			// Fixed at 5 seconds here, while OnRevive and Start use maxRevive.
			ctRevive = 5f;
			HideCTShopInGame ();
			bShopInGame = false;
			ShowCTEnd ();
			OnRevive();
		}
		else {
			bInRevive = true;
			ctRevive = 5f;
			HideCTShopInGame ();
			bShopInGame = false;
			ShowCTEnd ();
		}
	}

	void SetRevive() {
		if (gameData.adrenalines > 0)
			lblRevive.text = "Available Shots : " + gameData.adrenalines;
		else
			lblRevive.text = "Get Adrenaline To Revive!";
	}
	
	public float maxRevive = 5f;
	private float ctRevive = 5f;
	/// <summary>
	/// Bar fill equals ctRevive / maxRevive. For example, 2.5 seconds left of 5 fills it to 0.5.
	/// </summary>
	void CalRevive() {
		spProg.fillAmount = (100f / maxRevive) * ctRevive / 100f;
	}

	public void ShowEndSummary() {
		End_Revive.SetActive (false);
		End_Summary.SetActive (true);
		CalSummary ();
	}

	void CalSummary() {
		// Adds the run's score to playerExp, then shows level and progress the same way Start
		// does, and saves.
		gameData.playerExp += PlayerInfo.get.numScore;
		lblLevel.text = "Level " + (gameData.playerExp / 1000);
		spExp.fillAmount = (gameData.playerExp % 1000) * 0.001f;
		gameData.SaveData ();
	}

	public void OnShootRocket() {
		// Rocket and grenade buttons do nothing when no UserController exists.
		if (UserController.get) {
			UserController.get.ShootRocket ();
		}
	}
	
	public void OnThrowGrenade() {
		if (UserController.get) {
			UserController.get.ThrowGrenade ();
		}
	}
	
	public void OnReload() {
		Debug.Log ("OnReload");
		WeaponLauncher.get.ForceReload ();
	}

	void ShowUIPause() {
		UIPause.SetActive (true);
	}
	
	void HideUIPause() {
		UIPause.SetActive (false);
	}
	
	public void OnCloseDiscount() {
		UIDiscount.SetActive (false);
	}
	
	public void OnGotoProduct() {
		UIDiscount.SetActive (false);
		// Closes the discount popup, then requests the unlock-all product, and refreshes the
		// labels right after the request.
		PaymentManager.buyItem ("com.jallelia.zombieevils.unlockall");
		RefreshUI ();
	}

	// TP UI Interact
	public void OnMainMenu() {
		// Leaving the player screen while previewing an item that is not owned puts the player
		// back on the skin or weapon recorded by OnPlayer.
		if (gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock == false) {
			if (PlayerInfo.get != null)
				PlayerInfo.get.PutSkin(skinBack);
		}
		if (gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock == false) {
			if (PlayerInfo.get != null)
				PlayerInfo.get.PutWeapon(weaponBack);
		}
		RefreshUI ();
		gameData.SaveData ();
		
		ShowUIMainMenu ();
		HideCTSetting ();
		HideCTShop ();
		HideCTPlayer ();

		// Sends the camera back to the menu position through FixedUpdate.
		camPos = 0;
	}
	
	public void OnSetting() {
		HideCTMainMenu ();
		ShowCTSetting ();
	}
	
	public void OnSetSound() {
		// Each toggle flips the stored flag, applies it at once the same way RefreshSetting does,
		// and saves.
		gameData.Game_Setting.bSound = !gameData.Game_Setting.bSound;
		
		if (gameData.Game_Setting.bSound == true) {
			lblSound.text = "YES";
			NGUITools.soundVolume = 1f;
		}
		else {
			lblSound.text = "NO";
			NGUITools.soundVolume = 0f;
		}
		gameData.SaveData ();
	}
	
	public void OnSetMusic() {
		SingletonBehaviour<GameData>.instance.Game_Setting.bMusic = !SingletonBehaviour<GameData>.instance.Game_Setting.bMusic;
		
		if (SingletonBehaviour<GameData>.instance.Game_Setting.bMusic == true) {
			lblMusic.text = "YES";
			MusicController.get.mute = false;
		}
		else {
			lblMusic.text = "NO";
			MusicController.get.mute = true;			
		}
		gameData.SaveData ();
	}
	
	public void OnSetBlood() {
		SingletonBehaviour<GameData>.instance.Game_Setting.bBlood = !SingletonBehaviour<GameData>.instance.Game_Setting.bBlood;
		if (SingletonBehaviour<GameData>.instance.Game_Setting.bBlood == true) {
			lblBlood.text = "YES";
		}
		else {
			lblBlood.text = "NO";
		}
		gameData.SaveData ();
	}
	
	int hiScore = 0;
	/// <summary>
	/// The top global all-time score is loaded asynchronously; until OnScoresListLoaded succeeds,
	/// hiScore stays 0. The handler is added each time this runs and removed when this manager is destroyed.
	/// </summary>
	void InitHiScore() {
		hiScore = 0;
        if(GameCenterManager.IsInitialized)  {
            GameCenterManager.OnScoresListLoaded += OnScoresListLoaded;
            GameCenterManager.LoadScore(GlobalVals.GC_LB, 1, 10, GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
        }
	}

	void OnDestroy() {
		GameCenterManager.OnScoresListLoaded -= OnScoresListLoaded;
	}

	public void OnLeaderboard() {
		if(GameCenterManager.IsInitialized)  {
			Debug.Log("ShowLB");
            GameCenterManager.ShowLeaderboard(GlobalVals.GC_LB);
        } 
	}
	
	GK_Leaderboard loadedLeaderboard;
	/// <summary>
	/// On success, reads the rank-1 all-time global score of the stored leaderboard into hiScore.
	/// On failure, hiScore keeps its 0.
	/// </summary>
	void OnScoresListLoaded(ISN_Result res) {
		if(res.IsSucceeded) {
			loadedLeaderboard =  GameCenterManager.GetLeaderboard(GlobalVals.GC_LB);
			GK_Score tempScore = loadedLeaderboard.GetScore(1, GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
			hiScore = (int)tempScore.LongScore;
			Debug.Log("Scores loaded");
		} else {
			Debug.Log("Failed to load scores");
		}
	}
	
	// TP UI Interact
	public void OnShop() {
		HideCTMainMenu ();
		ShowCTShop ();
	}
	
	public void OnShop_Coin() {
		ShowShop_Coins ();
	}
	
	public void OnShop_Revives() {
		ShowShop_Revives ();
	}
	
	public void OnShop_Items() {
		ShowShop_Items ();
	}
	
	public void OnShop_Upgrades() {
		ShowShop_Upgrades ();
	}
	
	public void OnBuyGrenade() {
		// The purchase happens only when coins cover the price. Otherwise nothing changes and no
		// message is shown.
		if (gameData.coins >= gameData.Game_Shop.price_grenade) {
			gameData.coins -= gameData.Game_Shop.price_grenade;
			gameData.grenade++;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnBuyRocket() {
		if (gameData.coins >= gameData.Game_Shop.price_rocket) {
			gameData.coins -= gameData.Game_Shop.price_rocket;
			gameData.rocket++;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnUpgradeLife() {
		// Upgrades stop at level 5. After each one the next price becomes the new level × 2500.
		// For example, going from 2 to 3 makes the next upgrade cost 7500.
		if (gameData.levelLife < 5 && gameData.coins >= gameData.Game_Shop.price_life_level) {
			gameData.coins -= gameData.Game_Shop.price_life_level;
			gameData.levelLife++;
			gameData.Game_Shop.price_life_level = gameData.levelLife * 2500;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnUpgradeGrenade() {
		if (gameData.levelGrenade < 5 && gameData.coins >= gameData.Game_Shop.price_grenade_level) {
			gameData.coins -= gameData.Game_Shop.price_grenade_level;
			gameData.levelGrenade++;
			gameData.Game_Shop.price_grenade_level = gameData.levelGrenade * 2500;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnUpgradeRocket() {
		if (gameData.levelRocket < 5 && gameData.coins >= gameData.Game_Shop.price_rocket_level) {
			gameData.coins -= gameData.Game_Shop.price_rocket_level;
			gameData.levelRocket++;
			gameData.Game_Shop.price_rocket_level = gameData.levelRocket * 2500;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnUpgradeShield() {
		if (gameData.levelShield < 5 && gameData.coins >= gameData.Game_Shop.price_shield_level) {
			gameData.coins -= gameData.Game_Shop.price_shield_level;
			gameData.levelShield++;
			gameData.Game_Shop.price_shield_level = gameData.levelShield * 2500;
			gameData.SaveData ();
			RefreshUI ();
		}
	}
	
	public void OnShopCoin() {
		// Pauses first if in gameplay, then runs the main-menu reset and opens the shop on the
		// coins tab.
		OnPause ();
		OnMainMenu ();
		OnShop ();
		OnShop_Coin ();
	}
	
	public void OnShopAdrenalines() {
		OnMainMenu ();
		OnShop ();
		OnShop_Revives ();
	}
	
	public void OnPlayer() {
		// Records the current indices before browsing, so OnMainMenu can undo previews of items
		// that are not owned.
		skinBack = gameData.Game_Player.Skin_Cur;
		weaponBack = gameData.Game_Player.Weapon_Cur;
		HideCTMainMenu ();
		ShowCTPlayer ();
		
		camPos = 1;
	}
	
	public void OnFreeCoins()
	{
	  ShowOptions options = new ShowOptions();
	  options.resultCallback = HandleShowResult;

	  // Shows the rewarded video only when it is ready, and pauses gameplay first.
	  // HandleShowResult gets the outcome.
	  if (Advertisement.IsReady("rewardedVideo")) {
	  OnPause();
		Advertisement.Show("rewardedVideo", options);
	  }
	}
	
	void HandleShowResult (ShowResult result)
	{
	  switch (result)
	  {
			case ShowResult.Finished:
				Debug.Log ("Video completed. User rewarded  +  credits.");
				// Only a finished video pays 300 coins. Skipped and failed results give nothing.
				gameData.coins += 300;
				gameData.SaveData ();
				RefreshUI ();
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
	  }
	}

	public void OnPrevSkin() {
		PlayerInfo.get.PrevSkin ();
		RefreshUI ();
	}
	
	public void OnNextSkin() {
		PlayerInfo.get.NextSkin ();
		RefreshUI ();
	}
	
	public void OnBuySkin() {
		// Already owned items are ignored. Too few coins sends the player to the coin shop
		// instead. A purchase re-enables the back button.
		if (gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock == false) {
			if (gameData.coins >= gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].price) {
				gameData.coins -= gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].price;
				gameData.Game_Player.Skin [gameData.Game_Player.Skin_Cur].unlock = true;
				
				gameData.SaveData ();
				RefreshUI ();
				
				btnPlayerBack.isEnabled = true;
			}
			else {
					OnShopCoin ();
			}
		}
	}
	
	public void OnPrevWeapon() {
		PlayerInfo.get.PrevWeapon ();
		RefreshUI ();
	}
	
	public void OnNextWeapon() {
		PlayerInfo.get.NextWeapon ();
		RefreshUI ();
	}
	
	public void OnBuyWeapon() {
		if (gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock == false) {
			if (gameData.coins >= gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].price) {
				gameData.coins -= gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].price;
				gameData.Game_Player.Weapon [gameData.Game_Player.Weapon_Cur].unlock = true;
				
				gameData.SaveData ();
				RefreshUI ();
				
				btnPlayerBack.isEnabled = true;
			}
			else {
				OnShopCoin ();
			}
		}
	}

	
	public void OnPlay() {
		RefreshGenaral ();
		HideUIMainMenu ();
		ShowUIGamePlay ();

		// Starts the run by enabling play, setting speed 10 and the child animator's Run flag,
		// then switching Update to its gameplay branch.
		PlayerInfo.get.playGame = true;
		PlayerInfo.get.speed = 10f;
		anim = PlayerInfo.get.transform.GetChild (0).GetComponent<Animator> ();
		anim.SetBool ("Run", true);
		
		GameStage = eGameStage.GamePlay;
	}
	
	public void OnRevive() {
		// With an adrenaline, this revives, spends it, saves, returns to the gameplay panel and
		// resets the countdown. Without one, it opens the in-game shop.
		if (gameData.adrenalines > 0) {
			PlayerInfo.get.SetToRevive ();
			gameData.adrenalines--;
			gameData.SaveData ();
			ShowCTGamePlay();
			HideCTEnd();
			
			ctRevive = maxRevive;
			bInRevive = false;
		}
		else {
			bShopInGame = true;
			ShowCTShopInGame();
			HideCTEnd();
			// Keeps the countdown far above its end threshold of 1 while the shop is open.
			// OnCloseShopInGame resets it to 5.
			ctRevive = 6000f;
		}
	}
	
	public void OnSummary() {
		// The summary screen also shows the discount popup, which OnCloseDiscount or OnGotoProduct
		// closes.
		UIDiscount.SetActive(true);
		HideCTGamePlay ();
		ShowEndSummary ();
	}
	
	// summmary game data
	public void OnGotoMainMenu() {
		// Reloads the scene without setting bComeFromGamePlay, so Start and Update land on the
		// main menu.
		Application.LoadLevel ("GamePlay");
	}
	
	public void OnPlayAgain() {
		// The flag survives the reload, and Update's MainMenu branch then calls OnPlay straight
		// away.
		GameData.bComeFromGamePlay = true;
		Application.LoadLevel ("GamePlay");
	}

	public void OnPause() {
		// Pausing only works during gameplay while the player is alive. In other cases the pause
		// panel and timeScale are left unchanged.
		if (GameStage != eGameStage.GamePlay)
			return;

		if (!PlayerInfo.get.die) {
			ShowUIPause ();
		
			Time.timeScale = 0f;
		}
	}
	
	public void OnResume() {
		// Restores normal time before hiding the panel, which undoes OnPause.
		Time.timeScale = 1f;
		HideUIPause ();
	}
	
	// IAP
	public void RefreshPurchase() {
		// The adrenaline count is shown both on the shop label and on the in-game label.
		lblAdrenalines.text = gameData.adrenalines.ToString ();
		lblAdrenalinesInGame.text = gameData.adrenalines.ToString ();
		RefreshGenaral ();
	}
	public void OnRestorePurchase() {
		// Asks the in-app purchase manager to restore earlier purchases, then refreshes the labels
		// right after the request.
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.RestorePurchases();
		RefreshUI ();
	}
	
	// coins
	public void OnBuyCoinTiny() {
		// Each coin, adrenaline, remove-ads and unlock-all button requests one product ID through
		// PaymentManager, then calls RefreshUI straight away.
		PaymentManager.buyItem ("com.jallelia.zombieevils.tinycoins");
		RefreshUI ();
	}
	public void OnBuyCoinSmall() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.smallcoins");
		RefreshUI ();
	}
	public void OnBuyCoinNormal() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.normalcoins");
		RefreshUI ();
	}
	public void OnBuyCoinBig() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.bigcoins");
		RefreshUI ();
	}
	public void OnBuyCoinHuge() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.hugecoins");
		RefreshUI ();
	}
	
	// adrenalines
	public void OnBuyAdreS() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.sadrenaline");
		RefreshUI ();
	}
	public void OnBuyAdreM() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.madrenaline");
		RefreshUI ();
	}
	public void OnBuyAdreL() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.ladrenaline");
		RefreshUI ();
	}
	public void OnBuyAdreXL() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.xladrenaline");
		RefreshUI ();
	}
	
	public void OnRemoveAds() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.removeads");
		RefreshUI ();
	}

	public void OnUnlockAll() {
		PaymentManager.buyItem ("com.jallelia.zombieevils.unlockall");
		RefreshUI ();
	}
	
	
}
