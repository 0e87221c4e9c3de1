/*
 * Runs the intro scene through the console player. One test ticks frame by frame and records every
 * picture name and text line it sees until the scene changes. The other checks that a skip key
 * loads the menu straight away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : PlayerTest
{
	[Fact]
	public void SlideshowTypesLinesOneToNineThenLoadsTheMenu()
	{
		Begin("Intro");
		Image picture = Get<Image>("Picture");
		Assert.Equal("intro picture 1", picture.sprite.name);
		Text text = Get<TextBoxManager>("TextManager").theText;
		HashSet<string> pictures = new HashSet<string>(), lines = new HashSet<string>();
		// The loop stops as soon as the scene leaves Intro. The cap of 6000 frames makes a stalled
		// slideshow fail on the scene assertion instead of hanging.
		for (int frame = 0; Scene == "Intro" && frame < 60 * 100; frame++) {
			pictures.Add(picture.sprite.name);
			lines.Add(text.text);
			Engine.Tick();
		}
		Assert.Equal("MainMenu 1", Scene);
		Assert.Equal(5, pictures.Count);
		for (int i = 1; i <= 9; i++)
			Assert.Contains("Intro line " + i + ".", lines);
		Assert.DoesNotContain("Intro line 0.", lines);
		// The PlayerTest constructor deletes all settings, so reading 2 here shows that the intro
		// run stored both volumes.
		Assert.Equal(2, PlayerPrefs.GetInt("SEVolume"));
		Assert.Equal(2, PlayerPrefs.GetInt("MusicVolume"));
	}

	[Theory]
	[InlineData("Return")]
	[InlineData("Escape")]
	public void SkipKeyLoadsTheMenuAtOnce(string key)
	{
		Begin("Intro", "key " + key);
		Assert.Equal("MainMenu 1", Scene);
	}
}
