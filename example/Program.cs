// The engine's part: builds a level as its scene would and plays typed lines on it (see README).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The level name comes from the first command-line argument, else "level1"; every line read from
// standard input is played and its state printed, until input ends.
Level level = new Level (args.Length > 0 ? args[0] : "level1");
string line;
while ((line = Console.ReadLine ()) != null) {
	Console.WriteLine (level.Play (line));
}

public class Level {
	/// <summary>
	/// Zone words in a typed line, by index: "start" is 0, "2" is 1, "3" is 2, "4" is 3; zones and
	/// backgrounds use the same order.
	/// </summary>
	static readonly string[] names = { "start", "2", "3", "4" };
	public Image bar = new Image ();
	public GameObject panel = new GameObject ();
	public GameObject[] backgrounds = { new GameObject (), new GameObject (), new GameObject (), new GameObject () };
	readonly MonoBehaviour[] zones;

	public Level (string levelName) {
		// Set before the zones are built and sent Start, so it is already in place when they run.
		Application.loadedLevelName = levelName;
		zones = new MonoBehaviour[] {
			new progressbarstartlevel { image1bar = bar, image2backgrnd = backgrounds[0], panel = panel },
			new progressbar2 { image1bar = bar, image2backgrnd = backgrounds[1], levelcomplt = panel },
			new progressbar3 { image1bar = bar, image2backgrnd = backgrounds[2] },
			new progressbar4 { image1bar = bar, image2backgrnd = backgrounds[3] },
		};
		foreach (MonoBehaviour zone in zones) {
			zone.SendMessage ("Start");
		}
	}

	// "enter ZONE TAG", "exit ZONE TAG" or "wait SECONDS"; answers the state after it.
	public string Play (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "wait") {
			// Sixty frames per second; the loop runs while frame is below this, so a fraction
			// rounds up: "wait 4.1" gives 246 frames.
			float frames = float.Parse (words[1], CultureInfo.InvariantCulture) * 60;
			for (int frame = 0; frame < frames; frame++) {
				// Each frame's step follows timeScale, so once it is 0 later frames pass no time.
				Time.deltaTime = Time.timeScale / 60;
				foreach (MonoBehaviour zone in zones) {
					zone.SendMessage ("Update");
				}
			}
		} else {
			// Any first word other than "wait" and "enter" is played as an exit.
			string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			zones[Array.IndexOf (names, words[1])].SendMessage (message, new Collider { tag = words[2] });
		}
		string state = "bar " + bar.fillAmount.ToString ("0.###", CultureInfo.InvariantCulture) + (bar.enabled ? " shown" : " hidden");
		for (int i = 0; i < zones.Length; i++) {
			state += ", background " + names[i] + (backgrounds[i].activeSelf ? " on" : " off");
		}
		// GetInt gives 0 for a level with nothing saved.
		return state + ", panel " + (panel.activeSelf ? "on" : "off") + ", timeScale " + Time.timeScale
			+ ", " + Application.loadedLevelName + " " + PlayerPrefs.GetInt (Application.loadedLevelName);
	}
}
