/*
 * Walks the story scenes by typing clicks on Next and waits. It checks the typed text, picture
 * sprite names, the stored unlocked level and each scene change, from the tutorial and checkpoints
 * through the boss intros and ending. The last test checks how TextImporter splits a text asset
 * into lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : PlayerTest
{
	[Fact]
	public void TutorialTypesTimedThenClickedLinesAndStepsItsPictures()
	{
		Begin("Tutorial");
		TextBoxTutorial dialog = Get<TextBoxTutorial>("TextManager");
		Image picture = Get<Image>("Picture");
		Type("wait 10");
		Assert.Equal("Tutorial line 0.", dialog.theText.text);
		HashSet<string> lines = new HashSet<string>();
		while (!dialog.tutorialClickBased) {
			lines.Add(dialog.theText.text);
			Engine.Tick();
		}
		for (int i = 0; i <= 6; i++)
			Assert.Contains("Tutorial line " + i + ".", lines);
		// The picture stays on the lines TutorialPics lists and steps on the others.
		int[] stays = { 11, 14, 16, 17, 18, 21, 24, 25, 28, 29, 31, 32 };
		int expected = 1;
		for (int line = 7; line <= 32; line++) {
			if (System.Array.IndexOf(stays, line - 1) < 0)
				expected++;
			Type("click Next", "wait 1");
			Assert.Equal("Tutorial line " + line + ".", dialog.theText.text);
			Assert.Equal("tutorial picture " + expected, picture.sprite.name);
		}
		// Two more clicks reach picture 16. One final click and 4.1 seconds load the first
		// checkpoint.
		Type("click Next", "wait 1", "click Next", "wait 1");
		Assert.Equal("tutorial picture 16", picture.sprite.name);
		Type("click Next", "wait 4.1");
		Assert.Equal("MovetoLizard", Scene);
	}

	[Fact]
	public void EscapeSkipsTheTutorial()
	{
		Begin("Tutorial", "key Escape");
		Assert.Equal("MovetoLizard", Scene);
	}

	[Theory]
	[InlineData("MovetoLizard", "Lizard Intro")]
	[InlineData("MovetoSiren", "Siren Intro")]
	[InlineData("MovetoVampire", "Vampire Intro")]
	public void PieceRisesOutOfTheCheckpointThenTheIntroLoads(string scene, string intro)
	{
		// At 2.9 seconds the piece is still at height 0. One second later it has risen at least 1
		// and its collider is off. The intro follows after 3.6 seconds more.
		Begin(scene, "wait 2.9");
		Assert.Equal(0f, GameObject.Find("Piece").transform.position.y);
		Type("wait 1");
		Assert.True(GameObject.Find("Piece").transform.position.y >= 1f);
		Assert.False(Get<Collider2D>("Piece").enabled);
		Type("wait 3.6");
		Assert.Equal(intro, Scene);
	}

	[Theory]
	[InlineData("Lizard Intro", 0, 1)]
	[InlineData("Siren Intro", 1, 2)]
	[InlineData("Vampire Intro", 3, 3)]
	[InlineData("Lizard Intro", 3, 3)]
	[InlineData("Siren Intro", 3, 3)]
	public void BossIntroUnlocksItsLevelAndNeverLowersIt(string scene, int before, int after)
	{
		// Each boss intro raises UnlockedLevel to its own level. A stored 3 stays at 3, even for
		// Lizard and Siren.
		PlayerPrefs.SetInt("UnlockedLevel", before);
		Begin(scene);
		Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact]
	public void BossIntroTypesAClickedLineEachNextThenLoadsTheLevel()
	{
		Begin("Siren Intro");
		Text text = Get<BossIntroDialog>("Dialog").theText;
		Assert.Equal("", text.text);
		for (int line = 1; line <= 4; line++) {
			Type("click Next", "wait 1");
			Assert.Equal("Siren intro line " + line + ".", text.text);
		}
		Type("click Next", "wait 1", "click Next", "wait 3.9");
		Assert.Equal("Siren Intro", Scene);
		Type("wait 0.2");
		Assert.Equal("Siren Level", Scene);
	}

	[Fact]
	public void EscapeSkipsTheBossIntro()
	{
		Begin("Vampire Intro", "key Escape");
		Assert.Equal("Vampire Level", Scene);
	}

	[Fact]
	public void EndingTypesLinesChangesPicturesThenRollsTheCreditsToTheMenu()
	{
		Begin("Ending");
		Text text = Get<TextBoxEnding>("TextManager").theText;
		Image picture = Get<Image>("Picture");
		// Maps a line number to the picture expected while that line shows. Lines not listed are
		// not checked.
		Dictionary<int, string> pictures = new Dictionary<int, string> { { 8, "2" }, { 9, "1" }, { 14, "4" }, { 15, "5" }, { 16, "4" }, { 17, "6" }, { 19, "5" } };
		for (int line = 1; line <= 23; line++) {
			Type("click Next", "wait 1");
			Assert.Equal("Ending line " + line + ".", text.text);
			if (pictures.ContainsKey(line))
				Assert.Equal("ending picture " + pictures[line], picture.sprite.name);
			if (line == 12 || line == 21) {
				Assert.False(Get<Button>("Next").enabled);
				Type("wait 4");
				Assert.Equal("ending picture 3", picture.sprite.name);
			}
		}
		// The last click removes Next and shows picture 7. The music reaches 0 after 4.5 more
		// seconds, and the menu loads 5.1 seconds after that.
		Type("click Next", "wait 3.1");
		Assert.Null(GameObject.Find("Next"));
		Assert.Equal("ending picture 7", picture.sprite.name);
		Type("wait 4.5");
		Assert.Equal(0f, Get<AudioSource>("Music").volume);
		Type("wait 5.1");
		Assert.Equal("MainMenu 1", Scene);
	}

	[Fact]
	public void TextImporterSplitsItsFileIntoLines()
	{
		Begin("Intro");
		TextImporter importer = new GameObject("Importer").AddComponent<TextImporter>();
		// The trailing newline leaves an empty last entry, so two lines of text give three
		// entries. They are read only after one tick.
		importer.textFile = new TextAsset("first\nsecond\n");
		Engine.Tick();
		Assert.Equal(new[] { "first", "second", "" }, importer.textLines);
	}
}
