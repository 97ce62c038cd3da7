using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as the start does: no saved prefs, nothing left of the last scene.
public abstract class GameTest {
	protected GameTest() {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests.prefs");
		PlayerPrefs.DeleteAll();
		GameData.bComeFromGamePlay = false;
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.paid = false;
		Restart();
	}

	protected static UIManager ui {
		get { return Program.ui; }
	}

	protected static GameData data {
		get { return SingletonBehaviour<GameData>.instance; }
	}

	protected static void Tap(params string[] lines) {
		foreach (string line in lines) {
			Program.Do(line);
		}
	}

	// Taps and returns what the game logged meanwhile.
	protected static string Log(params string[] lines) {
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Tap(lines);
		Console.SetOut(stdout);
		return log.ToString();
	}

	// Closes the game, saved prefs aside, and starts it again.
	protected static void Restart() {
		GameObject.scene.ToList().ForEach(go => UnityEngine.Object.Destroy(go));
		Program.LoadLevel();
	}
}
