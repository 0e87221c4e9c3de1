// The scenes as the Unity editor holds them: each builder makes a scene's objects, components and
// inspector values, and wires its buttons. Pictures and sounds are named blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Engine.LoadScene calls Build through Engine.sceneBuilder, which ConsolePlayer.Begin sets, while
/// the building flag holds back every Awake. So each field set below is in place before any script
/// wakes, even where one object refers to another that is made later.
/// </summary>
public static class Scenes
{
	/// <summary>A menu button's pointer-enter (true) and pointer-exit (false) wiring.</summary>
	public static readonly Dictionary<GameObject, Action<bool>> pointerWiring = new Dictionary<GameObject, Action<bool>>();

	/// <summary>
	/// Dispatches on the exact scene name. An unknown name builds nothing and only logs, so the
	/// player carries on with an empty scene.
	/// </summary>
	public static void Build(string scene)
	{
		// The keys are objects of the scene being replaced, so they are cleared before the new
		// scene's buttons register. ConsolePlayer.Pointer looks hovered objects up here.
		pointerWiring.Clear();
		switch (scene) {
		case "Intro":
			Intro();
			break;
		// The scene name includes " 1", so a load must ask for "MainMenu 1" exactly.
		case "MainMenu 1":
			MainMenu();
			break;
		case "Tutorial":
			Tutorial();
			break;
		// The three map scenes differ only in the boss intro scene that the piece is given.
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
		// The second argument is the scene the level hands to PauseButtonControl as
		// nextFloorIntro: Lizard leads to the Siren map, Siren to the Vampire map, and Vampire to
		// Ending.
		case "Lizard Level":
			Level("Lizard", "MovetoSiren");
			break;
		case "Siren Level":
			Level("Siren", "MovetoVampire");
			break;
		case "Vampire Level":
			Level("Vampire", "Ending");
			break;
		default:
			Engine.log("[scene] " + scene + " is not built by this player: an empty scene");
			break;
		}
	}

	/// <summary>
	/// Makes a plain object with an optional parent; MakeUI differs only by giving the object a
	/// RectTransform.
	/// </summary>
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

	/// <summary>
	/// Names are numbered from 1: Sprites("dice", 6) gives "dice 1" to "dice 6", at indices 0 to 5.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite(name + " " + (i + 1));
		return sprites;
	}

	static TextAsset TextFile(string file)
	{
		// The path is under a Text folder beside the program's binaries, not the working
		// directory. A missing file throws out of the build, and the finally in LoadScene still
		// clears the building flag.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Text", file)));
	}

	/// <summary>A button whose click calls the listeners in order.</summary>
	static Button MakeButton(string name, GameObject parent, params UnityAction[] onClick)
	{
		// Each button's Image gets a sprite named after the button, such as "Next button".
		GameObject go = MakeUI(name, parent);
		go.AddComponent<Image>().sprite = new Sprite(name + " button");
		Button button = go.AddComponent<Button>();
		// For the Tutorial and Ending Next buttons, this order means the picture changes before
		// the dialog advances on each click.
		foreach (UnityAction call in onClick)
			button.onClick.AddListener(call);
		return button;
	}

	/// <summary>A text box with its child Text.</summary>
	static Text MakeTextBox(out GameObject textBox)
	{
		// The box has no parent and the Text is its child, so deactivating the box also takes the
		// text out of the hierarchy.
		textBox = MakeUI("TextBox");
		textBox.AddComponent<Image>().sprite = new Sprite("text box");
		return MakeUI("Text", textBox).AddComponent<Text>();
	}

	/// <summary>
	/// Makes a looping source with RegulateBGMusic beside it. The object is returned so Ending can
	/// keep the object and MainMenu its AudioSource.
	/// </summary>
	static GameObject Music(string clip)
	{
		GameObject music = Make("Music");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		source.loop = true;
		music.AddComponent<RegulateBGMusic>();
		return music;
	}

	/// <summary>
	/// The slideshow and the text manager share one text box, and the manager also gets the picture
	/// object that carries the slideshow.
	/// </summary>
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
		// Each of the five main buttons is also registered for pointer wiring, so "hover" and
		// "leave" on them call menu.PointerOnButton(true or false) instead of sending a mouse
		// message.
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
		// Every LevelSelect shares the one frames array, whose index i matches bosses[i], and gets
		// its own copy of the three unlocked sprites. The array fills as the loop runs, but no
		// script wakes until the build ends, so all three entries are set by then.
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
		// Each panel is deactivated only after its children exist. LoadScene wakes only objects
		// that are active in the hierarchy, so children of the three hidden panels are not woken
		// when the scene loads.
		levels.SetActive(false);

		GameObject settings = menu.settingsPanel = MakeUI("SettingsPanel");
		// Down buttons pass 0 and Up buttons pass 1.
		MakeButton("SEDown", settings, () => menu.ChangeVolumeSE(0));
		MakeButton("SEUp", settings, () => menu.ChangeVolumeSE(1));
		MakeButton("MusicDown", settings, () => menu.ChangeVolumeMusic(0));
		MakeButton("MusicUp", settings, () => menu.ChangeVolumeMusic(1));
		MakeButton("ResetData", settings, menu.ResetData);
		MakeButton("SettingsBack", settings, () => menu.Settings(false));
		// menu.volumeBars is written into but not created here, so MainMenu must already hold an
		// array of at least 8 entries. The bars are named Bar1 to Bar8.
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
		// The menu's music source is a separate Music object, apart from the AudioSource on the
		// menu object itself.
		menu.musicAudioSource = Music("menu music").GetComponent<AudioSource>();
	}

	static void Tutorial()
	{
		GameObject picture = MakeUI("Picture");
		picture.AddComponent<Image>();
		TutorialPics pictures = picture.AddComponent<TutorialPics>();
		pictures.introPicList = Sprites("tutorial picture", 16);
		GameObject manager = Make("TextManager");
		// The letter clip sits on the TextManager's AudioSource, beside TextBoxTutorial.
		manager.AddComponent<AudioSource>().clip = new AudioClip("letter");
		TextBoxTutorial dialog = manager.AddComponent<TextBoxTutorial>();
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		// One text box serves as the dialog's TextBox, its textBoxActivate and the pictures'
		// TextBox.
		dialog.TextBox = dialog.textBoxActivate = pictures.TextBox = textBox;
		dialog.textFile = TextFile("Tutorial.txt");
		pictures.TextBoxManage = manager;
		// Next has no parent. Each click runs pictures.changePicture and then
		// dialog.buttonTypeTextTutorial, and the dialog keeps the button object as buttonActivate.
		dialog.buttonActivate = MakeButton("Next", null, pictures.changePicture, dialog.buttonTypeTextTutorial).gameObject;
		Music("tutorial music");
	}

	/// <summary>The piece rises out of the checkpoint around its start.</summary>
	static void MoveTo(string nextIntro)
	{
		// Both the piece and the checkpoint carry a BoxCollider2D, which Engine.Physics needs in
		// order to pair them for trigger messages. The checkpoint is also tagged "Checkpoint".
		GameObject piece = Make("Piece");
		piece.AddComponent<SpriteRenderer>().sprite = new Sprite("piece");
		piece.AddComponent<BoxCollider2D>();
		// NextIntro is the boss intro scene name, for example "Siren Intro" for MovetoSiren.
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
		// "Lizard Intro" gives "Lizard Level".
		dialog.nextLevel = scene.Replace("Intro", "Level");
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		dialog.TextBox = dialog.textBoxActivate = textBox;
		// The text file is named after the scene, for example "Siren Intro.txt".
		dialog.textFile = TextFile(scene + ".txt");
		// Next calls only buttonTypeText here, since this scene has no picture sequence.
		dialog.buttonActivate = MakeButton("Next", null, dialog.buttonTypeText).gameObject;
		// "Vampire Intro" becomes "Vampire music" and then "vampire music".
		Music(scene.Replace("Intro", "music").ToLowerInvariant());
	}

	static void Ending()
	{
		GameObject picture = MakeUI("Picture");
		picture.AddComponent<Image>();
		EndingPics pictures = picture.AddComponent<EndingPics>();
		pictures.introPicList = Sprites("ending picture", 7);
		// The TextManager object is both pictures.TextBoxManage and the holder of the letter sound
		// and TextBoxEnding.
		GameObject manager = pictures.TextBoxManage = Make("TextManager");
		manager.AddComponent<AudioSource>().clip = new AudioClip("letter");
		TextBoxEnding dialog = manager.AddComponent<TextBoxEnding>();
		GameObject textBox;
		dialog.theText = MakeTextBox(out textBox);
		dialog.TextBox = dialog.textBoxActivate = pictures.TextBox = textBox;
		dialog.textFile = TextFile("Ending.txt");
		// One Next button is both dialog.buttonActivate and pictures.buttonNext. A click runs
		// changePicture and then buttonTypeTextEnding.
		dialog.buttonActivate = pictures.buttonNext = MakeButton("Next", null, pictures.changePicture, dialog.buttonTypeTextEnding).gameObject;
		pictures.musicBox = Music("ending music");
	}

	/// <summary>
	/// Sets the world position with z at 0 and returns the same object, so it can wrap Make.
	/// </summary>
	static GameObject At(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y);
		return go;
	}

	/// <summary>A hand zone with five slots in a row, outside the DropZone box.</summary>
	static HandPosManager MakeHandZone(string name, float y)
	{
		GameObject zone = At(Make(name), 0, y);
		zone.AddComponent<AudioSource>().clip = new AudioClip("card draw");
		HandPosManager hand = zone.AddComponent<HandPosManager>();
		Transform[] slots = new Transform[5];
		for (int i = 0; i < 5; i++)
			slots[i] = At(Make(name + "Slot" + (i + 1), zone), -4 + 2 * i, y).transform;
		hand.posZone1 = slots[0];
		hand.posZone2 = slots[1];
		hand.posZone3 = slots[2];
		hand.posZone4 = slots[3];
		hand.posZone5 = slots[4];
		return hand;
	}

	/// <summary>A card prefab: a face for every card index, its flip curve and its collider.</summary>
	static GameObject MakeCardPrefab(Sprite[] faces, Sprite back, bool player)
	{
		GameObject card = Make(player ? "PlayerCard" : "EnemyCard");
		// The prefab is taken out of the scene at once, so it is never woken, updated or hit by
		// physics itself. CardStackView instantiates copies of it.
		Engine.KeepAsPrefab(card);
		card.transform.localScale = new Vector3(0.45f, 0.45f, 1);
		card.AddComponent<SpriteRenderer>().sprite = back;
		CardModel model = card.AddComponent<CardModel>();
		model.faces = faces;
		model.cardBack = back;
		// The curve's keys are at times 0, 0.5 and 1, with values 1, 0 and 1.
		card.AddComponent<CardFlipper>().scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 0), new Keyframe(1, 1));
		card.AddComponent<BoxCollider2D>().size = new Vector3(2, 3);
		// Only player cards get MouseDrag. Enemy cards start with the collider disabled, so
		// Engine.Mouse sends them nothing and Engine.Physics skips them until something enables
		// it.
		if (player)
			card.AddComponent<MouseDrag>();
		else {
			card.AddComponent<MouseOverEnemyCard>();
			card.GetComponent<BoxCollider2D>().enabled = false;
		}
		return card;
	}

	/// <summary>
	/// Fills the stack with indices first to first+count-1 in order, so index first is on top,
	/// where Pop takes from. With count 0 the stack starts empty, as both hands do.
	/// </summary>
	static CardStack MakeStack(string name, float x, float y, int first, int count, GameObject prefab, HandPosManager handZone, int[] rankings)
	{
		GameObject go = At(Make(name), x, y);
		CardStack stack = go.AddComponent<CardStack>();
		for (int i = first; i < first + count; i++)
			stack.cards.Add(i);
		CardStackView view = go.AddComponent<CardStackView>();
		view.cardPrefab = prefab;
		// Decks pass null here; only a hand's view uses handZone, when a card is pushed.
		view.handZone = handZone == null ? null : handZone.gameObject;
		view.cardRankings = rankings;
		return stack;
	}

	/// <summary>The duel against one boss: decks of 15 cards each (player 0-14, boss 15-29), both ranked 1-6 alike.</summary>
	static void Level(string boss, string nextFloor)
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject dealerObject = Make("DebugDealer");
		dealerObject.AddComponent<AudioSource>();
		DebugDealer dealer = dealerObject.AddComponent<DebugDealer>();
		Judge judge = dealerObject.AddComponent<Judge>();
		dealer.cutSound = new AudioClip("cut");
		dealer.tempCardCount = 5;

		Sprite[] faces = Sprites("card face", 30);
		Sprite back = new Sprite("card back");
		int[] rankings = new int[30];
		for (int i = 0; i < 30; i++)
			rankings[i] = i % 15 % 6 + 1;
		GameObject pile = Make("Pile");
		// The deck views' card is a face-down Card showing the shared back sprite. It is kept out
		// of the scene like the card prefabs.
		Engine.KeepAsPrefab(pile);
		pile.AddComponent<SpriteRenderer>();
		Card pileCard = pile.AddComponent<Card>();
		pileCard.backSprite = back;
		pileCard.faceDown = true;

		// The player deck holds 0-14 at (7, -4) and the boss deck holds 15-29 at (7, 4).
		dealer.cardDeck = MakeStack("PlayerDeck", 7, -4, 0, 15, pile, null, rankings);
		dealer.cardDeckEnemy = MakeStack("EnemyDeck", 7, 4, 15, 15, pile, null, rankings);
		HandPosManager playerHand = MakeHandZone("PlayerHandZone", -4);
		HandPosManager enemyHand = MakeHandZone("EnemyHandZone", 4);
		// Pushes onto these hands make cards from the prefabs and pass them to the matching hand
		// zone.
		dealer.player = MakeStack("PlayerHand", 0, -6, 0, 0, MakeCardPrefab(faces, back, true), playerHand, rankings);
		dealer.enemy = MakeStack("EnemyHand", 0, 6, 0, 0, MakeCardPrefab(faces, back, false), enemyHand, rankings);
		dealer.playerHandZone = playerHand.gameObject;
		dealer.enemyHandZone = enemyHand.gameObject;

		GameObject dropZone = dealer.gameZone = Make("DropZone");
		dropZone.tag = "DropZone";
		dropZone.AddComponent<AudioSource>();
		posCard table = dropZone.AddComponent<posCard>();
		table.inHand = new AudioClip("card to hand");
		table.inTable = new AudioClip("card to table");
		dropZone.AddComponent<BoxCollider2D>().size = new Vector3(8, 4);
		Transform[] slots = new Transform[6];
		for (int i = 0; i < 6; i++)
			slots[i] = At(Make("TableSlot" + (i + 1), dropZone), -2 + 2 * (i % 3), i < 3 ? -1 : 1).transform;
		table.posZone1 = slots[0];
		table.posZone2 = slots[1];
		table.posZone3 = slots[2];
		table.posZone4 = slots[3];
		table.posZone5 = slots[4];
		table.posZone6 = slots[5];

		// EnemyCardPanel starts with its Image disabled and is not assigned to any field here.
		MakeUI("EnemyCardPanel").AddComponent<Image>().enabled = false;
		// Both dice sit at x -6: the player's at y -1 and the enemy's at y 1.
		judge.playerDiceobj = MakeDice("PlayerDice", -1);
		judge.enemyDiceobj = MakeDice("EnemyDice", 1);
		judge.rollButton = MakeButton("RollButton", null, judge.rollDice);
		dealer.playerDrawbtn = MakeButton("DrawButton", null, dealer.PlayerDraw);
		// Draw and End Turn start not interactable, so ConsolePlayer reports that they do not
		// respond until a script enables them.
		dealer.playerDrawbtn.interactable = false;
		dealer.endTurnbtn = MakeButton("EndTurnButton", null, dealer.OnClick);
		dealer.endTurnbtn.interactable = false;

		// One object serves as judge.turnAndResults and dealer.situationDisplay, with its Image
		// off at load.
		GameObject resultObject = judge.turnAndResults = dealer.situationDisplay = MakeUI("TurnAndResult");
		resultObject.AddComponent<Image>().enabled = false;
		resultObject.AddComponent<AudioSource>();
		TurnAndResult result = resultObject.AddComponent<TurnAndResult>();
		// The two arrays are in different orders. situation holds victory, defeat, your turn, boss
		// turn; situationBGM holds your turn, boss turn, victory music, defeat music.
		result.situation = new[] { new Sprite("victory"), new Sprite("defeat"), new Sprite("your turn"), new Sprite(boss + " turn") };
		result.situationBGM = new[] { new AudioClip("your turn"), new AudioClip(boss + " turn"), new AudioClip("victory music"), new AudioClip("defeat music") };
		PauseButtonControl pause = Make("PauseControl").AddComponent<PauseButtonControl>();
		result.RetryBtn = MakeButton("RetryButton", null, pause.Retry).gameObject;
		// One main-menu button is both the result screen's EndGoMainMenuBtn and
		// pause.backMainMenubtn. The pause panel has a second, separate one.
		result.EndGoMainMenuBtn = pause.backMainMenubtn = MakeButton("MainMenuButton", null, pause.BackToMainMenu).gameObject;
		result.NextLevel = MakeButton("NextLevelButton", null, pause.NextFloor).gameObject;
		pause.nextFloorIntro = nextFloor;
		pause.DebugDealer = dealerObject;
		// The pause panel is shared by the pause control and the dealer, and is left active at
		// load.
		pause.PausePanel = dealer.pausePanel = MakeUI("PausePanel");
		pause.PausePanel.AddComponent<Image>().sprite = new Sprite("pause");
		pause.continuebtn = MakeButton("ContinueButton", pause.PausePanel, pause.Continue).gameObject;
		MakeButton("PauseMainMenuButton", pause.PausePanel, pause.BackToMainMenu);

		dealer.noCardWarningPlayer = MakeNoCardWarning("NoCardWarningPlayer");
		dealer.noCardWarningEnemy = MakeNoCardWarning("NoCardWarningEnemy");
		MakeCuts("PlayerCuts", dealerObject);
		MakeCuts("EnemyCuts", dealerObject);
		dealer.playerFrame = MakeUI("PlayerFrame");
		dealer.enemyFrame = MakeUI("EnemyFrame");
		// Unlike Music(), this source's loop is not set here.
		GameObject music = result.BGMusic = Make("BGMusic");
		music.AddComponent<AudioSource>().clip = new AudioClip(boss + " battle music");
		music.AddComponent<RegulateBGMusic>();

		EnemyAI enemyAI = Make("EnemyAI").AddComponent<EnemyAI>();
		dealer.EnemyAi = enemyAI.gameObject;
		enemyAI.enemyHand = dealer.enemy.gameObject;
		enemyAI.enemyHandZone = enemyHand.gameObject;
		enemyAI.DebugDealer = dealerObject;
		enemyAI.DropZone = dropZone;
		enemyAI.playerDeck = dealer.cardDeck.gameObject;
		enemyAI.enemyDeck = dealer.cardDeckEnemy.gameObject;
		enemyAI.turnAndResults = resultObject;
		GameObject bossObject = enemyAI.BossAI = Make(boss + " AI");
		// Any boss name other than Lizard or Siren gets VampireAI. The Siren and Vampire AIs also
		// get the player's hand zone; Lizard's does not.
		if (boss == "Lizard") {
			LizardAI ai = bossObject.AddComponent<LizardAI>();
			ai.HandZone = enemyHand.gameObject;
			ai.DropZone = dropZone;
			ai.DebugDealer = dealerObject;
			ai.Deck = enemyAI.enemyDeck;
		} else if (boss == "Siren") {
			SirenAI ai = bossObject.AddComponent<SirenAI>();
			ai.HandZone = enemyHand.gameObject;
			ai.DropZone = dropZone;
			ai.DebugDealer = dealerObject;
			ai.Deck = enemyAI.enemyDeck;
			ai.PlayerHandZone = playerHand.gameObject;
		} else {
			VampireAI ai = bossObject.AddComponent<VampireAI>();
			ai.HandZone = enemyHand.gameObject;
			ai.DropZone = dropZone;
			ai.DebugDealer = dealerObject;
			ai.Deck = enemyAI.enemyDeck;
			ai.PlayerHandZone = playerHand.gameObject;
		}
		HighlightDraw highlight = Make("HighlightDraw").AddComponent<HighlightDraw>();
		highlight.playerDeck = dealer.cardDeck.gameObject;
		highlight.DebugDealer = dealerObject;
	}

	static GameObject MakeDice(string name, float y)
	{
		GameObject dice = At(Make(name), -6, y);
		dice.AddComponent<SpriteRenderer>().enabled = false;
		dice.AddComponent<DiceSides>().sides = Sprites("dice", 6);
		return dice;
	}

	/// <summary>
	/// The warning's thisGameObject is the warning object itself.
	/// </summary>
	static GameObject MakeNoCardWarning(string name)
	{
		GameObject warning = MakeUI(name);
		warning.AddComponent<Image>();
		warning.AddComponent<AudioSource>().clip = new AudioClip("no card");
		NoCardWarning noCard = warning.AddComponent<NoCardWarning>();
		noCard.thisGameObject = warning;
		noCard.NoCardPic = new Sprite("no card left");
		return warning;
	}

	static void MakeCuts(string name, GameObject dealer)
	{
		GameObject cuts = Make(name);
		cuts.AddComponent<SpriteRenderer>();
		CutScript cut = cuts.AddComponent<CutScript>();
		cut.life = dealer;
		// "PlayerCuts" becomes "Player cut", giving sprites "Player cut 1" to "Player cut 5".
		cut.cuts = Sprites(name.Replace("Cuts", " cut"), 5);
	}
}
