using UnityEngine;

// The player: runs forward while the game is on and it is alive, counting the metres as its score,
// and wears the chosen skin and weapon.
public class PlayerInfo : MonoBehaviour {
	public static PlayerInfo get;

	public bool playGame, isHit, die;
	public float speed;
	public int numScore, numGrenade, numRocket;

	float distance;
	GameData gameData;

	void Awake() {
		get = this;
		gameData = SingletonBehaviour<GameData>.instance;
	}

	void Update() {
		if (playGame && !die) {
			float step = speed * Time.deltaTime;
			Vector3 pos = transform.position;
			transform.position = new Vector3(pos.x, pos.y, pos.z + step);
			distance += step;
			numScore = (int)distance;
		}
	}

	public void SetToRevive() {
		die = false;
	}

	public void PutSkin(int index) {
		gameData.Game_Player.Skin_Cur = index;
	}

	public void PutWeapon(int index) {
		gameData.Game_Player.Weapon_Cur = index;
	}

	public void PrevSkin() {
		PutSkin (Step (gameData.Game_Player.Skin_Cur, -1, gameData.Game_Player.Skin.Length));
	}

	public void NextSkin() {
		PutSkin (Step (gameData.Game_Player.Skin_Cur, 1, gameData.Game_Player.Skin.Length));
	}

	public void PrevWeapon() {
		PutWeapon (Step (gameData.Game_Player.Weapon_Cur, -1, gameData.Game_Player.Weapon.Length));
	}

	public void NextWeapon() {
		PutWeapon (Step (gameData.Game_Player.Weapon_Cur, 1, gameData.Game_Player.Weapon.Length));
	}

	// Steps round the list, from the last back to the first and the other way.
	static int Step(int index, int by, int count) {
		return (index + by + count) % count;
	}
}
