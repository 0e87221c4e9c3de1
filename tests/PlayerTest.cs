using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is global, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene in the console player with fresh settings and types commands to it.</summary>
public abstract class PlayerTest
{
	protected readonly List<string> output = new List<string>();

	protected PlayerTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Random.InitState(7);
		ConsolePlayer.output = output.Add;
	}

	protected void Begin(string scene, params string[] commands)
	{
		ConsolePlayer.Begin(scene);
		Type(commands);
	}

	protected void Type(params string[] commands)
	{
		foreach (string command in commands)
			ConsolePlayer.Do(command);
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Scene
	{
		get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
	}
}
