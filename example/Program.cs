// The start: plays Unity's part for the scene "GamePlay". It builds the scene as its inspector would,
// runs Awake, Start and the frames, and reads taps from standard input, a line each: the name of a
// UIManager button's method, "wait S" for S seconds of frames, or "hit" and "die" for a zombie
// reaching and killing the player. After each line it prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	// The scene's panels that hold others, each with those under it.
	static readonly string[] tree = {
		"UIMainMenu CTMainMenu CTSetting CTShop CTPlayer",
		"CTShop Shop_Coins Shop_Revives Shop_Items Shop_Upgrades",
		"UIGamePlay CTGamePlay CTEnd ShopInGame_Revive UIPause",
		"CTEnd End_Revive End_Summary",
	};
	// The panels that the scene has hidden when it loads.
	const string hidden = "UIGamePlay CTEnd ShopInGame_Revive UIPause Shop_Revives Shop_Items Shop_Upgrades";

	public static UIManager ui;
	static Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		LoadLevel ();
		Print ();
		for (string line; (line = Console.ReadLine()) != null; ) {
			Do (line.Trim());
			Print ();
		}
	}

	public static void Do(string line) {
		string[] words = line.Split(' ');
		MethodInfo tap = typeof(UIManager).GetMethod(words[0], Type.EmptyTypes);
		if (words[0] == "wait") {
			Frames ((int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 50));
		}
		else if (words[0] == "hit") {
			PlayerInfo.get.isHit = true;
		}
		else if (words[0] == "die") {
			PlayerInfo.get.die = true;
		}
		else if (tap != null) {
			tap.Invoke(ui, null);
		}
		else {
			Console.WriteLine("No button calls " + line);
		}
		if (Application.levelToLoad != null) {
			LoadLevel ();
		}
	}

	// Unloads every object that DontDestroyOnLoad did not keep, builds the scene again, and starts it.
	public static void LoadLevel() {
		Application.levelToLoad = null;
		foreach (GameObject go in GameObject.scene.Where(go => !go.kept).ToList()) {
			UnityEngine.Object.Destroy(go);
		}
		int loaded = GameObject.scene.Count;

		GameObject player = new GameObject("Player");
		player.AddComponent<PlayerInfo>();
		player.AddComponent<UserController>();
		player.AddComponent<WeaponLauncher>();
		new GameObject("Model").AddComponent<Animator>().transform.SetParent(player.transform);

		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicController>().clips = new AudioClip[] { new AudioClip { name = "Theme" } };

		// UIManager's Awake reads its fields, so they are set while its object is inactive.
		GameObject manager = new GameObject("UIManager");
		manager.SetActive(false);
		ui = manager.AddComponent<UIManager>();
		foreach (FieldInfo f in typeof(UIManager).GetFields()) {
			if (f.FieldType == typeof(GameObject)) {
				f.SetValue(ui, new GameObject(f.Name));
			}
			else if (f.FieldType.IsSubclassOf(typeof(Component))) {
				f.SetValue(ui, new GameObject(f.Name).AddComponent(f.FieldType));
			}
		}
		ui.spBlood.AddComponent<UISprite>();
		ui.spBlood.AddComponent<TweenAlpha>();
		ui.spBloodSub.AddComponent<TweenPosition>();
		foreach (string[] names in tree.Select(t => t.Split(' '))) {
			foreach (string child in names.Skip(1)) {
				Panel(child).transform.SetParent(Panel(names[0]).transform);
			}
		}
		foreach (string name in hidden.Split(' ')) {
			Panel(name).SetActive(false);
		}
		ui.leaderboardID = "high_scores";
		ui.cam.transform.position = new Vector3(0, 2, -3.5f);
		manager.SetActive(true);

		foreach (GameObject go in GameObject.scene.Skip(loaded).ToList()) {
			go.SendMessage("Start");
		}
	}

	static GameObject Panel(string name) {
		return (GameObject)typeof(UIManager).GetField(name).GetValue(ui);
	}

	// Runs frames as Unity does, 50 a second; time stands still while timeScale is 0.
	public static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Time.deltaTime = Time.timeScale / 50f;
			List<GameObject> active = GameObject.scene.Where(go => go.activeInHierarchy).ToList();
			if (Time.timeScale > 0f) {
				active.ForEach(go => go.SendMessage("FixedUpdate"));
			}
			active.ForEach(go => go.SendMessage("Update"));
		}
	}

	// Prints what the screen shows that it did not show before: the panels that are up, the
	// labels, the bars, the blood and the camera's position.
	static void Print() {
		Dictionary<string, string> now = new Dictionary<string, string> { { "panels", "" } };
		List<string> panels = new List<string>();
		foreach (FieldInfo f in typeof(UIManager).GetFields()) {
			switch (f.GetValue(ui)) {
				case GameObject go:
					if (go.activeInHierarchy) {
						panels.Add(f.Name);
					}
					break;
				case UILabel label:
					now[f.Name] = label.text;
					break;
				case UISprite sprite:
					now[f.Name] = sprite.fillAmount.ToString("0.##");
					break;
			}
		}
		now["panels"] = string.Join(" ", panels);
		now["blood"] = ui.spBlood.GetComponent<UISprite>().alpha.ToString("0.##");
		now["camera"] = ui.cam.transform.position.ToString();
		foreach (KeyValuePair<string, string> kv in now) {
			string before;
			if (!shown.TryGetValue(kv.Key, out before) || before != kv.Value) {
				Console.WriteLine(kv.Key + ": " + kv.Value);
			}
		}
		shown = now;
	}
}
