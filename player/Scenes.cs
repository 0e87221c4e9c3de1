// The scenes as the Unity editor holds them: each builder makes a scene's objects, components and
// inspector values, and wires its buttons. Pictures and sounds are named blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>A menu button's pointer-enter (true) and pointer-exit (false) wiring.</summary>
	public static readonly Dictionary<GameObject, Action<bool>> pointerWiring = new Dictionary<GameObject, Action<bool>>();

	public static void Build(string scene)
	{
		pointerWiring.Clear();
		switch (scene) {
		case "Intro":
			Intro();
			break;
		case "MainMenu 1":
			MainMenu();
			break;
		case "Tutorial":
			Tutorial();
			break;
		case "MovetoLizard":
			MoveTo("Lizard Intro");
			break;
		case "MovetoSiren":
			MoveTo("Siren Intro");
			break;
		case "MovetoVampire":
			MoveTo("Vampire Intro");
			break;
		case "Lizard Intro":
		case "Siren Intro":
		case "Vampire Intro":
			BossIntro(scene);
			break;
		case "Ending":
			Ending();
			break;
		default:
			Engine.log("[scene] " + scene + " is not built by this player: an empty scene");
			break;
		}
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static GameObject MakeUI(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite(name + " " + (i + 1));
		return sprites;
	}

	static TextAsset TextFile(string file)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Text", file)));
	}

	/// <summary>A button whose click calls the listeners in order.</summary>
	static Button MakeButton(string name, GameObject parent, params UnityAction[] onClick)
	{
		GameObject go = MakeUI(name, parent);
		go.AddComponent<Image>().sprite = new Sprite(name + " button");
		Button button = go.AddComponent<Button>();
		foreach (UnityAction call in onClick)
			button.onClick.AddListener(call);
		return button;
	}

	/// <summary>A text box with its child Text.</summary>
	static Text MakeTextBox(out GameObject textBox)
	{
		textBox = MakeUI("TextBox");
		textBox.AddComponent<Image>().sprite = new Sprite("text box");
		return MakeUI("Text", textBox).AddComponent<Text>();
	}

	static GameObject Music(string clip)
	{
		GameObject music = Make("Music");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		source.loop = true;
		music.AddComponent<RegulateBGMusic>();
		return music;
	}

	static void Intro()
	{
		GameObject picture = MakeUI("Picture");
		picture.AddComponent<Image>();
		SlideShowCustom slides = picture.AddComponent<SlideShowCustom>();
		slides.introPicList = Sprites("intro picture", 5);
		GameObject textBox;
		Text text = MakeTextBox(out textBox);
		slides.TextBox = textBox;
		TextBoxManager manager = Make("TextManager").AddComponent<TextBoxManager>();
		manager.TextBox = textBox;
		manager.PictureManager = picture;
		manager.theText = text;
		manager.textFile = TextFile("Intro.txt");
		Make("Volume").AddComponent<IntroSetVolume>();
		Music("intro music");
	}

	static void MainMenu()
	{
		GameObject menuObject = Make("MainMenu");
		menuObject.AddComponent<AudioSource>();
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.pointerOnButton = new AudioClip("pointer on button");

		GameObject buttons = menu.mainMenuButtons = MakeUI("MainMenuButtons");
		foreach (Button button in new[] {
			MakeButton("NewGame", buttons, menu.NewGame),
			MakeButton("SelectLevel", buttons, () => menu.SelectLevel(true)),
			MakeButton("Settings", buttons, () => menu.Settings(true)),
			MakeButton("About", buttons, () => menu.About(true)),
			MakeButton("Quit", buttons, menu.QuitGame) })
			pointerWiring[button.gameObject] = menu.PointerOnButton;

		GameObject levels = menu.selectLevelPanel = MakeUI("SelectLevelPanel");
		string[] bosses = { "Lizard", "Siren", "Vampire" };
		GameObject[] frames = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			frames[i] = MakeUI(bosses[i] + "Level", levels);
			frames[i].AddComponent<Image>().sprite = new Sprite(bosses[i] + " locked");
			Button frameButton = frames[i].AddComponent<Button>();
			LevelSelect select = frames[i].AddComponent<LevelSelect>();
			select.UnlockedLevels = new[] { new Sprite("Lizard unlocked"), new Sprite("Siren unlocked"), new Sprite("Vampire unlocked") };
			select.GuardianFrames = frames;
			frameButton.onClick.AddListener(select.ChooseLevel);
		}
		MakeButton("LevelsBack", levels, () => menu.SelectLevel(false));
		levels.SetActive(false);

		GameObject settings = menu.settingsPanel = MakeUI("SettingsPanel");
		MakeButton("SEDown", settings, () => menu.ChangeVolumeSE(0));
		MakeButton("SEUp", settings, () => menu.ChangeVolumeSE(1));
		MakeButton("MusicDown", settings, () => menu.ChangeVolumeMusic(0));
		MakeButton("MusicUp", settings, () => menu.ChangeVolumeMusic(1));
		MakeButton("ResetData", settings, menu.ResetData);
		MakeButton("SettingsBack", settings, () => menu.Settings(false));
		for (int i = 0; i < 8; i++) {
			menu.volumeBars[i] = MakeUI("Bar" + (i + 1), settings);
			menu.volumeBars[i].AddComponent<Image>().sprite = new Sprite("volume bar");
		}
		settings.SetActive(false);

		GameObject about = menu.aboutPanel = MakeUI("AboutPanel");
		MakeButton("Tumblr", about, menu.Tumblr);
		MakeButton("Facebook", about, menu.Facebook);
		MakeButton("Facebook1", about, menu.Facebook1);
		MakeButton("DeviantArt", about, menu.DeviantArt);
		MakeButton("Donate", about, menu.Donate);
		MakeButton("AboutBack", about, () => menu.About(false));
		about.SetActive(false);
		menu.musicAudioSource = Music("menu music").GetComponent<AudioSource>();
	}

	static void Tutorial()
	{
		GameObject picture = MakeUI("Picture");
		picture.AddComponent<Image>();
		TutorialPics pictures = picture.AddComponent<TutorialPics>();
		pictures.introPicList = Sprites("tutorial picture", 16);
		GameObject manager = Make("TextManager");
		manager.AddComponent<AudioSource>().clip = new AudioClip("letter");
		TextBoxTutorial dialog = manager.AddComponent<TextBoxTutorial>();
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		dialog.TextBox = dialog.textBoxActivate = pictures.TextBox = textBox;
		dialog.textFile = TextFile("Tutorial.txt");
		pictures.TextBoxManage = manager;
		dialog.buttonActivate = MakeButton("Next", null, pictures.changePicture, dialog.buttonTypeTextTutorial).gameObject;
		Music("tutorial music");
	}

	/// <summary>The piece rises out of the checkpoint around its start.</summary>
	static void MoveTo(string nextIntro)
	{
		GameObject piece = Make("Piece");
		piece.AddComponent<SpriteRenderer>().sprite = new Sprite("piece");
		piece.AddComponent<BoxCollider2D>();
		piece.AddComponent<MovePieceControlor>().NextIntro = nextIntro;
		GameObject checkpoint = Make("Checkpoint");
		checkpoint.tag = "Checkpoint";
		checkpoint.AddComponent<BoxCollider2D>();
		Music("map music");
	}

	static void BossIntro(string scene)
	{
		GameObject dialogObject = Make("Dialog");
		dialogObject.AddComponent<AudioSource>().clip = new AudioClip("letter");
		BossIntroDialog dialog = dialogObject.AddComponent<BossIntroDialog>();
		dialog.nextLevel = scene.Replace("Intro", "Level");
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		dialog.TextBox = dialog.textBoxActivate = textBox;
		dialog.textFile = TextFile(scene + ".txt");
		dialog.buttonActivate = MakeButton("Next", null, dialog.buttonTypeText).gameObject;
		Music(scene.Replace("Intro", "music").ToLowerInvariant());
	}

	static void Ending()
	{
		GameObject picture = MakeUI("Picture");
		picture.AddComponent<Image>();
		EndingPics pictures = picture.AddComponent<EndingPics>();
		pictures.introPicList = Sprites("ending picture", 7);
		GameObject manager = pictures.TextBoxManage = Make("TextManager");
		manager.AddComponent<AudioSource>().clip = new AudioClip("letter");
		TextBoxEnding dialog = manager.AddComponent<TextBoxEnding>();
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		dialog.TextBox = dialog.textBoxActivate = pictures.TextBox = textBox;
		dialog.textFile = TextFile("Ending.txt");
		dialog.buttonActivate = pictures.buttonNext = MakeButton("Next", null, pictures.changePicture, dialog.buttonTypeTextEnding).gameObject;
		pictures.musicBox = Music("ending music");
	}
}
