using System.Collections.Generic;
using System.Linq;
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

	/// <summary>Starts level 1 of the mode from the main menu; cells, when given, replace its layout.</summary>
	public static void Level(string mode, string cells = null)
	{
		Start();
		Run("click PLAY", "click " + mode);
		if (cells != null)
		{
			LevelInformation.instance.GameAsset = new TextAsset("<Levels><" + mode[0] + "1>" + cells + "</" + mode[0] + "1></Levels>");
		}
		Run("click 1");
	}

	public static List<GameObject> Tiles
	{
		get { return GamePlay.gamePlayInstance.listGOB; }
	}

	public static string Tap(GameObject tile)
	{
		Vector3 pixel = Camera.main.WorldToScreenPoint(tile.transform.position);
		return Run(string.Format("tap {0} {1}", System.Math.Round(pixel.x), System.Math.Round(pixel.y)));
	}

	/// <summary>Two free tiles of one kind, or null.</summary>
	public static GameObject[] FreePair()
	{
		GamePlay.gamePlayInstance.TilesBlocking();
		List<GameObject> free = GamePlay.gamePlayInstance.listGobHighlighted;
		foreach (GameObject a in free)
		{
			foreach (GameObject b in free)
			{
				if (a != b && a.GetComponent<TileScript>().specialTileOrNot == b.GetComponent<TileScript>().specialTileOrNot)
				{
					return new[] { a, b };
				}
			}
		}
		return null;
	}

	/// <summary>Removes a free pair; where the deal left none, two free tiles swap kinds with a partner first.</summary>
	public static GameObject[] RemovePair()
	{
		if (FreePair() == null)
		{
			TileScript a = GamePlay.gamePlayInstance.listGobHighlighted[0].GetComponent<TileScript>();
			TileScript b = GamePlay.gamePlayInstance.listGobHighlighted[1].GetComponent<TileScript>();
			Tiles.First(t => t.GetComponent<TileScript>() != a && t.GetComponent<TileScript>().specialTileOrNot == a.specialTileOrNot).GetComponent<TileScript>().specialTileOrNot = b.specialTileOrNot;
			b.specialTileOrNot = a.specialTileOrNot;
		}
		GameObject[] pair = FreePair();
		Tap(pair[0]);
		Tap(pair[1]);
		return pair;
	}

	/// <summary>Removes free pairs until the game is over, shuffling when none is left.</summary>
	public static void ClearBoard()
	{
		while (UIManager.uiInstance.CURRENTMODE != Modes.GAMEOVER)
		{
			if (Shown("popUpWindow"))
			{
				Run("click YES", "wait 1");
			}
			else if (FreePair() == null)
			{
				Run("click SHUFFLE", "wait 1");
			}
			else
			{
				RemovePair();
			}
		}
	}

	/// <summary>The tile's grid cell "row,column,layer", from its position.</summary>
	public static string Cell(GameObject tile)
	{
		Vector3 p = tile.transform.position;
		return string.Format("{0},{1},{2}", (int)System.Math.Round(-(p.y + p.z / 3) / 0.8), (int)System.Math.Round((p.x - p.z / 3) / 0.5), (int)System.Math.Round(-p.z / 0.3));
	}
}
