// Plain stand-in for the Unity engine, Unity UI, Unity Ads and the Heyzap SDK: only the members the
// scripts in src/ use. No engine, renderer or ad network; example/ plays the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public string tag;

		// Delivers an engine message (Start, Update, OnTriggerEnter...) to the method of that name.
		public void SendMessage (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}
	public class MonoBehaviour : Component {}
	public class Collider : Component {}

	public class GameObject {
		public bool activeSelf { get; private set; } = true;
		public void SetActive (bool value) { activeSelf = value; }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	}

	public static class Application {
		public static string loadedLevelName;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { values[key] = value; }
		public static int GetInt (string key) { return values.GetValueOrDefault (key); }
	}
}

namespace UnityEngine.UI {
	public class Image {
		public bool enabled = true;
		float fill;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isInitialized;
		// Whether an advert is loaded: on once initialised; a test may turn it off.
		public static bool ready;
		public static void Initialize (string gameId, bool testMode) { isInitialized = ready = true; }
		public static bool IsReady () { return ready; }
		public static void Show () { Console.WriteLine ("Unity Ads: advert shown"); }
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public static void Start (string publisherId, int options) {}
	}
	public class HZShowOptions {
		public string Tag;
	}
	public static class HZInterstitialAd {
		static readonly HashSet<string> fetched = new HashSet<string> ();
		public static void Fetch (string tag) { fetched.Add (tag); }
		public static bool IsAvailable (string tag) { return fetched.Contains (tag); }
		public static void ShowWithOptions (HZShowOptions options) { Console.WriteLine ("Heyzap: " + options.Tag + " interstitial shown"); }
	}
}
