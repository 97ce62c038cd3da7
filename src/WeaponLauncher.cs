using UnityEngine;

// The player's gun: a forced reload keeps it reloading for reloadTime seconds.
public class WeaponLauncher : MonoBehaviour {
	public static WeaponLauncher get;

	public bool reloading;
	public float reloadTime = 2f;
	float reloadLeft;

	void Awake() {
		get = this;
	}

	void Update() {
		if (reloading) {
			reloadLeft -= Time.deltaTime;
			reloading = reloadLeft > 0f;
		}
	}

	public void ForceReload() {
		reloading = true;
		reloadLeft = reloadTime;
	}
}
