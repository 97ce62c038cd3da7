/*
 * Keeps the player's coins, items, upgrade levels, skins, weapons and settings in one object that
 * outlives scene loads. Awake and SaveData both go through Sync, so loading and saving always walk
 * the same keys in the same order. Each field is passed in as its own default, so after a load a
 * key missing from PlayerPrefs leaves that field at its initialiser. Bools are stored as the ints
 * 1 and 0.
 */
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Skin {
	public string name;
	public int price;
	/// <summary>
	/// Sync saves this flag under the item's own name, so items with the same name would share one
	/// saved flag.
	/// </summary>
	public bool unlock;
}

[System.Serializable]
public class Weapon : Skin {
	// Out of 100, shown as bars on the player screen.
	public int attSpeed, mag, reloadSpeed, damage;
}

[System.Serializable]
public class GamePlayer {
	/// <summary>
	/// Indexed by Skin_Cur; PlayerInfo steps through it modulo its length, so it must not be empty.
	/// </summary>
	public Skin[] Skin;
	public Weapon[] Weapon;
	/// <summary>
	/// A new game starts at index 0, the Soldier and the Pistol.
	/// </summary>
	public int Skin_Cur, Weapon_Cur;
}

[System.Serializable]
public class GameShop {
	public int price_grenade, price_rocket;
	public int price_life_level, price_grenade_level, price_rocket_level, price_shield_level;
}

[System.Serializable]
public class GameSetting {
	public bool bSound = true, bMusic = true, bBlood = true;
}

// The player's progress and the game's settings, read back from PlayerPrefs when it is made. The
// field initialisers are the values of a new game.
public class GameData : SingletonBehaviour<GameData> {
	// Survive a scene load: the main menu acts on them and clears them.
	public static bool bComeFromGamePlay, bComeFromRevive;

	public int coins = 1000, grenade = 2, rocket = 2, adrenalines = 1, playerExp;
	public int levelLife = 1, levelGrenade = 1, levelRocket = 1, levelShield = 1;
	/// <summary>
	/// Set by a paid unlockall purchase; UnlockAll below sets each item's flag and does not read
	/// this field.
	/// </summary>
	public bool unlockAll;

	public GamePlayer Game_Player = new GamePlayer {
		Skin = new Skin[] {
			new Skin { name = "Soldier", unlock = true },
			new Skin { name = "Ranger", price = 1500 },
			new Skin { name = "Commando", price = 3000 },
		},
		Weapon = new Weapon[] {
			new Weapon { name = "Pistol", unlock = true, attSpeed = 40, mag = 20, reloadSpeed = 60, damage = 30 },
			new Weapon { name = "Rifle", price = 2000, attSpeed = 80, mag = 60, reloadSpeed = 50, damage = 50 },
			new Weapon { name = "Shotgun", price = 4000, attSpeed = 30, mag = 20, reloadSpeed = 40, damage = 90 },
		},
	};

	public GameShop Game_Shop = new GameShop {
		price_grenade = 100,
		price_rocket = 200,
		price_life_level = 2000,
		price_grenade_level = 2000,
		price_rocket_level = 2000,
		price_shield_level = 2000,
	};

	public GameSetting Game_Setting = new GameSetting();

	void Awake() {
		// A load: each field takes its saved value, or keeps its initialiser when PlayerPrefs has
		// no key for it.
		Sync (false);
	}

	public void SaveData() {
		Sync (true);
	}

	public void UnlockAll() {
		// Weapon derives from Skin, so Concat walks both arrays as one sequence of Skin.
		foreach (Skin item in Game_Player.Skin.Concat(Game_Player.Weapon)) {
			item.unlock = true;
		}
	}

	// Writes the player's state to PlayerPrefs, or reads it back where it was saved.
	void Sync(bool save) {
		// Every line assigns the result back: a load replaces the field, and a save returns the
		// same value unchanged.
		coins = Pref ("coins", coins, save);
		grenade = Pref ("grenade", grenade, save);
		rocket = Pref ("rocket", rocket, save);
		adrenalines = Pref ("adrenalines", adrenalines, save);
		playerExp = Pref ("playerExp", playerExp, save);
		levelLife = Pref ("levelLife", levelLife, save);
		levelGrenade = Pref ("levelGrenade", levelGrenade, save);
		levelRocket = Pref ("levelRocket", levelRocket, save);
		levelShield = Pref ("levelShield", levelShield, save);
		unlockAll = Pref ("unlockAll", unlockAll, save);
		Game_Player.Skin_Cur = Pref ("Skin_Cur", Game_Player.Skin_Cur, save);
		Game_Player.Weapon_Cur = Pref ("Weapon_Cur", Game_Player.Weapon_Cur, save);
		// For example, the flag for "Ranger" is saved as 0 or 1 under the key "Ranger".
		foreach (Skin item in Game_Player.Skin.Concat(Game_Player.Weapon)) {
			item.unlock = Pref (item.name, item.unlock, save);
		}
		Game_Setting.bSound = Pref ("bSound", Game_Setting.bSound, save);
		Game_Setting.bMusic = Pref ("bMusic", Game_Setting.bMusic, save);
		Game_Setting.bBlood = Pref ("bBlood", Game_Setting.bBlood, save);
	}

	/// <summary>
	/// A save writes the value and returns it as given; a load returns the stored int, or the value
	/// passed in when the key is absent.
	/// </summary>
	static int Pref(string key, int value, bool save) {
		if (save) {
			PlayerPrefs.SetInt (key, value);
			return value;
		}
		return PlayerPrefs.GetInt (key, value);
	}

	static bool Pref(string key, bool value, bool save) {
		// Only a stored 1 reads back as true, so any other number loads as false.
		return Pref (key, value ? 1 : 0, save) == 1;
	}
}
