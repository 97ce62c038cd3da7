using UnityEngine;

// The player's grenades and rockets: each throw or shot uses one, of the run's and of the saved ones.
public class UserController : MonoBehaviour {
	public static UserController get;

	GameData gameData;

	void Awake() {
		get = this;
		gameData = SingletonBehaviour<GameData>.instance;
	}

	public void ThrowGrenade() {
		Use ("Grenade", ref PlayerInfo.get.numGrenade, ref gameData.grenade);
	}

	public void ShootRocket() {
		Use ("Rocket", ref PlayerInfo.get.numRocket, ref gameData.rocket);
	}

	void Use(string item, ref int carried, ref int saved) {
		if (carried > 0) {
			carried--;
			saved--;
			gameData.SaveData ();
			Debug.Log (item + " fired, " + carried + " left");
		}
	}
}
