/*
 * Builds a Level under a given level name, drives it with the same text lines the example reads,
 * and asserts on the bar, backgrounds, panel, timeScale, saved value and ad output. The
 * constructor resets the static time and ad flags and points Console at a fresh writer before each
 * test, since completed levels leave timeScale at 0 and ads report by printing. PlayerPrefs is not
 * cleared between tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share static state (Time, PlayerPrefs, add, the ad flags).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelTests {
	readonly StringWriter output = new StringWriter ();

	public LevelTests () {
		Time.timeScale = 1;
		Time.deltaTime = 0;
		Advertisement.isInitialized = false;
		Console.SetOut (output);
	}

	/// <summary>
	/// Plays each line in order, dropping the state strings, and returns the level so a test can
	/// build and play in one expression.
	/// </summary>
	static Level Play (Level level, params string[] lines) {
		foreach (string line in lines) {
			level.Play (line);
		}
		return level;
	}

	[Fact]
	public void LevelCompleteZoneFillsTheBarAndCompletesAfterFiveSeconds () {
		Level level = new Level ("level3");
		Assert.False (level.bar.enabled || level.panel.activeSelf || level.backgrounds[0].activeSelf);
		Play (level, "enter start car", "wait 1");
		Assert.True (level.bar.enabled && level.backgrounds[0].activeSelf);
		// One second is 60 frames; the fill is expected between 0.6 and 0.7 by then.
		Assert.InRange (level.bar.fillAmount, 0.6f, 0.7f);
		// 1 + 4.1 seconds is 306 frames, just past the 300 of five seconds.
		Play (level, "wait 4.1");
		Assert.True (level.panel.activeSelf && !level.bar.enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("level3"));
	}

	[Fact]
	public void LeavingRestartsTheCountdownAndOtherLevelNamesSaveNothing () {
		Level level = Play (new Level ("level10"), "enter start car", "wait 3");
		float fill = level.bar.fillAmount;
		Play (level, "exit start car", "wait 3");
		Assert.False (level.backgrounds[0].activeSelf);
		Assert.True (level.bar.fillAmount < fill);
		Play (level, "enter start car", "wait 3");
		Assert.False (level.panel.activeSelf);
		// 3 + 2.1 seconds after the second entry; the three seconds before leaving are expected
		// not to count.
		Play (level, "wait 2.1");
		Assert.True (level.panel.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("level10") + PlayerPrefs.GetInt ("level1"));
	}

	[Fact]
	public void OnlyTheCarCounts () {
		// Only the first line uses the car tag; the truck lines are expected to leave the quarter
		// it adds.
		Level level = Play (new Level ("level7"), "enter 3 car", "exit start truck", "exit 2 truck", "exit 3 truck",
			"exit 4 truck", "enter start truck", "enter 2 truck", "enter 4 truck");
		Assert.Equal (0.25f, level.bar.fillAmount);
		Play (level, "wait 6");
		Assert.False (level.bar.enabled || level.panel.activeSelf || level.backgrounds[3].activeSelf);
		Assert.True (level.backgrounds[2].activeSelf);
	}

	[Fact]
	public void LevelCompleteShowsTheUnityAdsAdvertOnce () {
		Play (new Level ("level5"), "enter start car", "wait 6");
		Assert.True (Advertisement.isInitialized);
		Assert.Equal ("Unity Ads: advert shown\n", output.ToString ());
	}

	[Fact]
	public void HeyzapShowsWhenUnityAdsIsNotReady () {
		Level level = new Level ("level5");
		// Turns the stub's ready flag off after construction; with it off, the expected output is
		// the Heyzap interstitial tagged LevelComplete.
		Advertisement.ready = false;
		Play (level, "enter start car", "wait 6");
		Assert.Equal ("Heyzap: LevelComplete interstitial shown\n", output.ToString ());
	}

	[Fact]
	public void CountdownZoneCompletesFiveSecondsAfterEntry () {
		// The count runs from entering zone 2, so 5.1 seconds after leaving start is expected to
		// complete the level.
		Level level = Play (new Level ("level8"), "enter start car", "enter 2 car");
		Assert.Equal (0.25f, level.bar.fillAmount);
		Assert.True (level.backgrounds[1].activeSelf);
		Play (level, "exit start car", "wait 5.1");
		Assert.True (level.panel.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("level8"));
	}

	[Fact]
	public void CountdownZoneIgnoresEntryWhileAddIsOffAndLeavingClearsDone () {
		Level level = Play (new Level ("level9"), "enter 3 car", "enter 2 car", "exit 2 car");
		Assert.Equal (0.25f, level.bar.fillAmount);
		Play (level, "enter 2 car", "wait 6");
		Assert.False (level.panel.activeSelf || level.backgrounds[1].activeSelf);
		Play (level, "enter start car", "enter 2 car", "wait 3", "exit start car");
		float fill = level.bar.fillAmount;
		Play (level, "exit 2 car");
		// Leaving zone 2 here is expected to take exactly 0.5 off the fill.
		Assert.Equal (fill - 0.5f, level.bar.fillAmount);
		Play (level, "wait 6");
		Assert.False (level.panel.activeSelf || level.backgrounds[1].activeSelf);
	}

	[Fact]
	public void StepZonesAddAQuarterAndTakeOffHalfOrThreeQuarters () {
		Level level = Play (new Level ("level2"), "enter 3 car", "enter 4 car", "enter 3 car", "enter 4 car");
		Assert.True (level.backgrounds[2].activeSelf && level.backgrounds[3].activeSelf);
		Play (level, "exit 4 car");
		Assert.Equal (0.25f, level.bar.fillAmount);
		Assert.False (level.backgrounds[3].activeSelf);
		Play (level, "exit 3 car", "enter 4 car", "enter 4 car", "enter 4 car", "exit 3 car");
		Assert.Equal (0.25f, level.bar.fillAmount);
		Assert.False (level.backgrounds[2].activeSelf);
	}
}
