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
}
