/*
 * Drives the main menu scene with typed click, hover, leave and wait commands. Each test then
 * reads active objects, PlayerPrefs, audio sources and the player's captured output lines to see
 * the effect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : PlayerTest
{
	/// <summary>
	/// GameObject.Find returns only active objects, so an inactive panel counts as hidden.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void PanelsOpenAndCloseOverTheMenuButtons()
	{
		Begin("MainMenu 1");
		// Each tuple holds the button that opens a panel, the panel itself and the back button
		// that closes it. Each round must end with the menu buttons visible again, so the next
		// round starts from the same state.
		foreach ((string open, string panel, string back) in new[] { ("SelectLevel", "SelectLevelPanel", "LevelsBack"), ("Settings", "SettingsPanel", "SettingsBack"), ("About", "AboutPanel", "AboutBack") }) {
			Type("click " + open);
			Assert.True(Shown(panel));
			Assert.False(Shown("MainMenuButtons"));
			Type("click " + back);
			Assert.False(Shown(panel));
			Assert.True(Shown("MainMenuButtons"));
		}
	}

	[Fact]
	public void NewGameFadesThenLoadsTheTutorial()
	{
		// One second after the click the menu is still loaded and the fade is past 0.4. The
		// tutorial appears only after 2.1 seconds in total, so the scene change waits for the
		// fade.
		Begin("MainMenu 1", "click NewGame", "wait 1");
		Assert.Equal("MainMenu 1", Scene);
		Assert.True(iTween.screenFade > 0.4f);
		Type("wait 1.1");
		Assert.Equal("Tutorial", Scene);
	}

	[Fact]
	public void QuitHoverAndAboutLinksReachTheApplication()
	{
		Begin("MainMenu 1", "hover Settings");
		AudioSource sound = Get<AudioSource>("MainMenu");
		Assert.True(sound.isPlaying);
		Assert.Equal("pointer on button", sound.clip.name);
		Type("leave Settings");
		Assert.False(sound.isPlaying);
		// Quit and the five link buttons are checked through the tagged lines the console player
		// writes to output. Tumblr, Facebook, Facebook1, DeviantArt and Donate each add one url
		// line; About only opens the panel.
		Type("click Quit", "click About", "click Tumblr", "click Facebook", "click Facebook1", "click DeviantArt", "click Donate");
		Assert.Contains("[quit] Application.Quit", output);
		Assert.Equal(5, output.Count(line => line.StartsWith("[url] http")));
	}

	[Fact]
	public void VolumeLevelsStayWithinZeroToFourAndLightTheirBars()
	{
		PlayerPrefs.SetInt("SEVolume", 2);
		PlayerPrefs.SetInt("MusicVolume", 2);
		// From level 2, three steps up would give 5 and three steps down would give -1. The
		// asserted 4 and 0 show that both levels are clamped.
		Begin("MainMenu 1", "click Settings", "click SEUp", "click SEUp", "click SEUp", "click MusicDown", "click MusicDown", "click MusicDown");
		Assert.Equal(4, PlayerPrefs.GetInt("SEVolume"));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
		// With effects at 4 and music at 0, only the first four of the eight bars are lit.
		Assert.Equal(new[] { true, true, true, true, false, false, false, false }, Enumerable.Range(1, 8).Select(i => Shown("Bar" + i)));
		Assert.Equal(0.4f, Get<AudioSource>("MainMenu").volume, 3);
		Assert.Equal(0f, Get<AudioSource>("Music").volume, 3);
		Type("click SEDown", "click MusicUp");
		// Effects down to 3 lights bars 1 to 3, and music up to 1 lights bar 5. So bars 5 to 8
		// belong to music. Music level 1 gives volume 0.1, and effects level 4 gave 0.4.
		Assert.Equal(new[] { true, true, true, false, true, false, false, false }, Enumerable.Range(1, 8).Select(i => Shown("Bar" + i)));
		Assert.Equal(0.1f, Get<AudioSource>("Music").volume, 3);
	}

	[Fact]
	public void ResetDataLocksTheLevelsAndReloadsTheMenu()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		Begin("MainMenu 1", "click Settings", "click ResetData");
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal("MainMenu 1", Scene);
		Assert.True(Shown("MainMenuButtons"));
	}

	[Theory]
	[InlineData(0, "", "LizardLevel")]
	[InlineData(1, "Lizard Intro", "SirenLevel")]
	[InlineData(2, "Siren Intro", "VampireLevel")]
	[InlineData(3, "Vampire Intro", "")]
	public void UnlockedLevelOpensThatManyFramesFromTheLeft(int unlocked, string lastIntro, string firstLocked)
	{
		// The first n frames from the left are enabled and show an unlocked sprite. Clicking the
		// first locked frame stays on the menu for 3 seconds. Clicking the last unlocked frame
		// loads that boss's intro after 2.1 seconds. An empty string in the data skips the case
		// that cannot happen.
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		Begin("MainMenu 1", "click SelectLevel", "wait 0.1");
		string[] frames = { "LizardLevel", "SirenLevel", "VampireLevel" };
		for (int i = 0; i < 3; i++) {
			Assert.Equal(i < unlocked, Get<Button>(frames[i]).enabled);
			Assert.Equal(i < unlocked, Get<Image>(frames[i]).sprite.name.EndsWith("unlocked"));
		}
		if (firstLocked != "") {
			Type("click " + firstLocked, "wait 3");
			Assert.Equal("MainMenu 1", Scene);
		}
		if (unlocked > 0) {
			Type("click " + frames[unlocked - 1], "wait 2.1");
			Assert.Equal(lastIntro, Scene);
		}
	}
}
