// The player's commands: it passes typed input to the scripts, runs frames of 1/60 s and shows the
// scene. Debug.Log lines repeated within one command are printed once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class ConsolePlayer
{
	static readonly HashSet<string> printed = new HashSet<string>();
	public static Action<string> output = Console.WriteLine;

	/// <summary>Builds the scene and runs its first frame.</summary>
	public static void Begin(string scene)
	{
		Engine.sceneBuilder = Scenes.Build;
		Engine.log = line => {
			if (printed.Add(line))
				output(line);
		};
		Engine.LoadScene(scene);
		Engine.Tick();
	}

	/// <summary>Runs one typed command; false for quit.</summary>
	public static bool Do(string line)
	{
		printed.Clear();
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "click":
			Click(rest);
			break;
		case "key":
			KeyCode key;
			if (Enum.TryParse(rest, out key))
				Input.PressKey(key);
			else
				output("keys: Escape, Return");
			Engine.Tick();
			break;
		case "drag":
			Drag(rest);
			break;
		case "hover":
			Pointer(rest, true);
			break;
		case "leave":
			Pointer(rest, false);
			break;
		case "wait":
			float seconds;
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Engine.Run(seconds);
			else
				output("wait SECONDS");
			break;
		case "show":
			output(Show());
			break;
		case "quit":
			return false;
		case "":
			break;
		default:
			output("commands: click NAME, key Escape|Return, drag NAME ONTO, hover NAME, leave NAME, wait SECONDS, show, quit");
			break;
		}
		return true;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			output("no active object named " + name);
		return go;
	}

	/// <summary>A click does nothing on a button that is disabled, not interactable or inactive.</summary>
	static void Click(string name)
	{
		GameObject go = Find(name);
		Button button = go == null ? null : go.GetComponent<Button>();
		if (button != null && button.enabled && button.interactable)
			button.onClick.Invoke();
		else if (go != null)
			output(name + " does not respond");
		Engine.Tick();
	}

	/// <summary>Mouse over the object, drag it onto the other in ten frames, release.</summary>
	static void Drag(string names)
	{
		string[] pair = names.Split(' ');
		GameObject card = Find(pair[0]);
		GameObject onto = pair.Length > 1 ? Find(pair[1]) : null;
		if (card == null || onto == null)
			return;
		Vector3 from = card.transform.position, to = onto.transform.position;
		Input.mousePosition = from;
		Engine.Mouse(card, "OnMouseOver");
		Engine.Tick();
		for (int i = 1; i <= 10; i++) {
			Input.mousePosition = new Vector3(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10, 0);
			Engine.Mouse(card, "OnMouseDrag");
			Engine.Tick();
		}
		Engine.Mouse(card, "OnMouseUp");
		Engine.Tick();
	}

	/// <summary>A menu button's pointer wiring, else the mouse message to a collider's object.</summary>
	static void Pointer(string name, bool over)
	{
		GameObject go = Find(name);
		if (go == null)
			return;
		Input.mousePosition = go.transform.position;
		if (Scenes.pointerWiring.ContainsKey(go))
			Scenes.pointerWiring[go](over);
		else
			Engine.Mouse(go, over ? "OnMouseOver" : "OnMouseExit");
		Engine.Tick();
	}

	/// <summary>The scene's name, the fade, and each active object that shows something, with what it shows.</summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendFormat(CultureInfo.InvariantCulture, "scene: {0}  fade: {1:0.00}", Engine.sceneName, iTween.screenFade);
		foreach (GameObject go in Engine.Objects()) {
			if (!go.activeInHierarchy)
				continue;
			int start = text.Length;
			Image image = go.GetComponent<Image>();
			if (image != null)
				text.Append(image.enabled ? "  image: " + Name(image.sprite) : "  image off");
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer != null)
				text.Append((renderer.enabled ? "  sprite: " + Name(renderer.sprite) : "  sprite off") + " at " + go.transform.position);
			Text label = go.GetComponent<Text>();
			if (label != null)
				text.Append("  text: \"" + label.text.TrimEnd() + "\"");
			Button button = go.GetComponent<Button>();
			if (button != null)
				text.Append(button.enabled && button.interactable ? "  [button]" : "  [button off]");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying)
				text.AppendFormat(CultureInfo.InvariantCulture, "  playing: {0} at {1:0.##}", Name(audio.clip), audio.volume);
			if (text.Length > start)
				text.Insert(start, "\n  " + go.name);
		}
		return text.ToString();
	}

	static string Name(UnityEngine.Object asset)
	{
		return asset == null ? "none" : asset.name;
	}
}
