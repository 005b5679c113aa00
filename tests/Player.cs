using System.Collections.Generic;
using Host;
using Soomla;
using UnityEngine;
using UnityEngine.Advertisements;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene afresh, as on a new device, and plays typed commands through the host.</summary>
static class Player
{
	public static void Start(string level = "0")
	{
		PlayerPrefs.DeleteAll();
		UIManager.currentScreenName = "MENU";
		UIManager.currentModeName = string.Empty;
		StoreInventory.testPays = false;
		Advertisement.shows = 0;
		UnityEngine.Random.seed = 7;
		Engine.errors.Clear();
		Program.Start(level);
	}

	public static string Run(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
		{
			output += Program.Run(command);
		}
		Xunit.Assert.Empty(Engine.errors);
		return output;
	}

	/// <summary>The first scene object of that name, active or not.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.scene)
		{
			if (go.name == name)
			{
				return go;
			}
		}
		return null;
	}

	public static bool Shown(string name)
	{
		foreach (GameObject go in Engine.scene)
		{
			if (go.name == name && go.activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}

	public static AudioSource CameraAudio
	{
		get { return Camera.main.GetComponent<AudioSource>(); }
	}
}
