// The example host's scenes: what the game's Unity scene files would hold, built in code
// (../shared/scene.md gives each object). Fields are set as the scene would set them.
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Each builder only creates objects; Engine.Load runs it with building set and then sends
	/// Awake and OnEnable to everything it made.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			// The keys are the level names that Start and Engine.Load are given.
			Engine.builders["0"] = Game;
			Engine.builders["3d"] = Prototype;
		}

		/// <summary>Scene 0: menus, level screens, the board and its HUD.</summary>
		static void Game()
		{
			// The MainCamera tag is how Unity's Camera.main finds this camera, which Describe uses
			// for screen positions.
			GameObject cameraObject = Make("Main Camera", null);
			cameraObject.tag = "MainCamera";
			// The camera centre 7, -8 matches the middle group and the background below, with the
			// camera at z -10 in front of them.
			cameraObject.transform.position = new Vector3(7, -8, -10);
			Camera camera = cameraObject.AddComponent<Camera>();
			camera.orthographicSize = 6.5f;
			cameraObject.AddComponent<AudioSource>();
			SoundSettings sound = cameraObject.AddComponent<SoundSettings>();
			// Each clip is a bare named object, so a played sound shows in Describe only by its
			// name.
			sound.buttonClick = Asset<AudioClip>("buttonClick");
			sound.tileClick = Asset<AudioClip>("tileClick");
			sound.fireParticle = Asset<AudioClip>("fireParticle");
			sound.BackGroundMusic = Asset<AudioClip>("BackGroundMusic");

			GameObject root = Make("UI Root", null);
			UIManager ui = root.AddComponent<UIManager>();
			GamePlay play = root.AddComponent<GamePlay>();
			root.AddComponent<PinchZoom>();
			root.AddComponent<AudioSource>();
			ui.mainCam = camera;

			GameObject levels = Make("LevelInformation", null);
			// Levels.xml is read from the program's own folder while the scene is built; if it is
			// missing, File.ReadAllText throws and the scene does not load.
			levels.AddComponent<LevelInformation>().GameAsset = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Levels.xml")));
			Make("SingleTonClass", null).AddComponent<SingleTonClass>();
			Make("singleton", null).AddComponent<singleton>();
			UnityADs ads = Make("UnityADs", null).AddComponent<UnityADs>();
			// Set writes the script's fields by their exact names, private ones included.
			Set(ads, "GameID", "game");
			Set(ads, "ShowADafterGameover", 3);
			Set(ads, "UI", ui);

			// Windows start inactive; their buttons are active themselves but stay hidden until
			// the window is activated, since show and click look at activeInHierarchy.
			ui.MenuBgWindow = Window("MenuBgWindow", root);
			ui.MenuWindow = Window("MenuWindow", root, "PLAY", "OPTIONS", "SHOPMM", "MORE", "RATE");
			ui.ModeWindow = Window("ModeWindow", root, "KIDDIE", "EASY", "NORMAL", "HARD", "MODETOMENU");
			ui.KiddieWindow = Window("KiddieWindow", root, "LEVELSTOKIDDIE");
			ui.EasyWindow = Window("EasyWindow", root, "LEVELTOEASY");
			ui.NormalWindow = Window("NormalWindow", root, "LEVELSTONORMAL");
			ui.HardWindow = Window("HardWindow", root, "LEVELSTOHARD");
			ui.OptionsWindow = Window("OptionsWindow", root, "OPTIONSTOMENU", "RESET", "HELP");
			// SoundOn and MusicOn start active and the Off buttons inactive; each gets a UIButton
			// stored in the UIManager field of the same name.
			foreach (string name in new[] { "SoundOn", "SoundOff", "MusicOn", "MusicOff" })
			{
				GameObject button = Button(name, ui.OptionsWindow);
				button.SetActive(name.EndsWith("On"));
				Set(ui, name, button.AddComponent<UIButton>());
			}
			ui.ResetWindow = Window("ResetWindow", root, "ResetYes", "ResetNo");

			ui.HelpWindow = Window("HelpWindow", root);
			ui.HelpScroll = Window("HelpScroll", root);
			for (int i = 1; i <= 3; i++)
			{
				GameObject tile = Make("helpTile" + i, ui.HelpScroll);
				HelpTiltScript tilt = tile.AddComponent<HelpTiltScript>();
				tilt.tiltBool = true;
				// Tile i shows candy i and lists candy i+3, i+6 and i: tile 2 lists candy5, candy8
				// and candy2.
				tilt.nextTileNames = new[] { "candy" + (i + 3), "candy" + (i + 6), "candy" + i };
				Make("helpTileSprite" + i, tile).AddComponent<UISprite>().spriteName = "candy" + i;
			}
			ui.BottomTopHelp = Window("BottomTopHelp", root);
			ui.helpToOptions = Button("HELPTOOPTIONS", ui.BottomTopHelp);
			ui.helpToGameplay = Button("HELPTOGAMEPLAY", ui.BottomTopHelp);

			ui.ShopWindow = Window("ShopWindow", root, "10H", "30H", "70H", "160H", "450H", "999H");
			ui.shopToMainmenu = Button("SHOPTOMAINMENU", ui.ShopWindow);
			ui.ShopToGame = Button("SHOPTOGAMEPLAY", ui.ShopWindow);
			ui.hintLabelShop = Label("hintLabelShop", ui.ShopWindow);

			ui.hudTopRoot = Make("hudTopRoot", root);
			HudTopMoveOut top = ui.hudTopRoot.AddComponent<HudTopMoveOut>();
			top.moveBool = true;
			// inPos stays at the origin while outPos is at 0, 2, 0.
			top.inPos = Make("inPos", root);
			top.outPos = Make("outPos", root);
			top.outPos.transform.position = new Vector3(0, 2, 0);
			// The top HUD starts at its out position.
			ui.hudTopRoot.transform.position = top.outPos.transform.position;
			ui.hudTopRight = Window("hudTopRight", ui.hudTopRoot, "PAUSE", "HELPHUD");
			ui.hudtopLeft = Window("hudtopLeft", ui.hudTopRoot);
			ui.StarBarSprite = Make("StarBarSprite", ui.hudtopLeft).AddComponent<UISprite>();
			ui.StarBarSprite.spriteName = "starbar";
			ui.barStar1 = Make("barStar1", ui.hudtopLeft);
			ui.barStar2 = Make("barStar2", ui.hudtopLeft);
			ui.barStar3 = Make("barStar3", ui.hudtopLeft);

			ui.hudBottomRoot = Make("hudBottomRoot", root);
			ui.hudBottomRoot.AddComponent<HudMoveOut>();
			Animation hudAnimation = ui.hudBottomRoot.AddComponent<Animation>();
			// Each clip is added under its own name so that it can be played by that name.
			hudAnimation.AddClip(Clip("hudBtmleft", 0.5f), "hudBtmleft");
			hudAnimation.AddClip(Clip("hudBtmright", 0.5f), "hudBtmright");
			ui.hudBottom = Window("hudBottom", ui.hudBottomRoot, "UNDO", "HINT", "SHUFFLE", "THEME", "HIGHLIGHT");
			ui.hintLabel = Label("hintLabel", ui.hudBottom);
			ui.hudBottomLeft = Window("hudBottomLeft", ui.hudBottomRoot, "PLUS", "MINUS");

			// RESTART, MAIN MENU and LEVELS appear in both the pause and game-over windows; a
			// click reaches whichever copy is active, or the pause window's copy, made earlier,
			// when both are.
			ui.pauseWindow = Window("pauseWindow", root, "RESUME", "RESTART", "MAIN MENU", "LEVELS");
			ui.levelNameLabel = Label("levelNameLabel", ui.pauseWindow);
			ui.gameOverWindow = Window("gameOverWindow", root);
			Set(ui, "Nextbutton", Button("NEXTLEVEL", ui.gameOverWindow).AddComponent<UIButton>());
			foreach (string name in new[] { "RESTART", "MAIN MENU", "LEVELS" })
			{
				Button(name, ui.gameOverWindow);
			}
			ui.levelnamelabelgo = Label("levelnamelabelgo", ui.gameOverWindow);
			UISprite[] stars = new UISprite[3];
			for (int i = 0; i < 3; i++)
			{
				stars[i] = Make("gameOverStar" + (i + 1), ui.gameOverWindow).AddComponent<UISprite>();
				stars[i].spriteName = "Candystar";
			}
			// The array and the three gameOverStar fields point at the same three sprites.
			Set(ui, "GameOverStars", stars);
			ui.gameOverStar1 = stars[0].gameObject;
			ui.gameOverStar2 = stars[1].gameObject;
			ui.gameOverStar3 = stars[2].gameObject;
			ui.scaleDownGOB = Window("scaleDownGOB", ui.gameOverWindow);
			// scaleDownGOB starts at five times its size, so show reports scale 5.00 until a
			// script changes it.
			ui.scaleDownGOB.transform.localScale = new Vector3(5, 5, 5);
			ui.scaleDownGOB.AddComponent<ScaleDownGameOver>().scaleDownBool = true;

			ui.popUpWindow = Window("popUpWindow", root, "YES");
			GameObject confirmation = Window("ConformationScreen", root);
			Set(ui, "ConformationScreen", confirmation);
			Set(ui, "ConfrmYes", Button("ConfrmYes", confirmation).AddComponent<UIButton>());
			Set(ui, "ConfrmNo", Button("ConfrmNo", confirmation).AddComponent<UIButton>());

			ui.ZoomLabel = Label("ZoomLabel", root);
			ui.ZoomLabel.text = "Pinch or press + and - to zoom";
			ui.ZoomLabel.gameObject.SetActive(false);
			Animation zoomAnimation = ui.ZoomLabel.gameObject.AddComponent<Animation>();
			// The 3-second clip has an event at its end naming Trigger, and the AnimationTrigger
			// beside it is given the UI Root and hideZoomLabel.
			zoomAnimation.clip = Clip("zoomLabelShow", 3f);
			zoomAnimation.clip.AddEvent(new AnimationEvent { time = 3f, functionName = "Trigger" });
			// The clip is both the default clip and a named one, so it plays either way.
			zoomAnimation.AddClip(zoomAnimation.clip, zoomAnimation.clip.name);
			AnimationTrigger trigger = ui.ZoomLabel.gameObject.AddComponent<AnimationTrigger>();
			Set(trigger, "gameobject", root);
			Set(trigger, "methodName", "hideZoomLabel");
			UILabel shuffling = Label("ShufflingText", root);
			shuffling.text = "Shuffling...";
			shuffling.gameObject.SetActive(false);
			Set(play, "ShufflingText", shuffling);

			// Sixty level buttons, named 1 to 60, start inactive with the locked sprite.
			ui.allLevelsArray = new GameObject[60];
			for (int i = 0; i < 60; i++)
			{
				GameObject level = Button((i + 1).ToString(), root);
				level.SetActive(false);
				level.AddComponent<UISprite>().spriteName = "levelselectionlocked_button";
				LevelUnlock unlock = level.AddComponent<LevelUnlock>();
				unlock.starGOB = new GameObject[4];
				for (int s = 0; s < 4; s++)
				{
					unlock.starGOB[s] = Make("star" + (s + 1), level);
					// Stars 1 to 3 take the empty-star sprite and star 4 the levelnumber sprite.
					unlock.starGOB[s].AddComponent<UISprite>().spriteName = s < 3 ? "CnadyStatEmpty" : "levelnumber";
				}
				Animation scale = level.AddComponent<Animation>();
				scale.AddClip(Clip("lvlscaleup", 0.3f), "lvlscaleup");
				scale.AddClip(Clip("lvlscaleDown", 0.3f), "lvlscaleDown");
				ui.allLevelsArray[i] = level;
			}
			ui.dot1 = Dot("dot1", root);
			ui.dot2 = Dot("dot2", root);
			ui.dot3 = Dot("dot3", root);
			ui.dot4 = Dot("dot4", root);

			ui.BGGOB = Make("BGGOB", null);
			ui.BGGOB.tag = "bg";
			// At z 1 the background sits behind the board, and its 40 by 30 collider covers more
			// than the camera's 13-unit-high view at size 6.5.
			ui.BGGOB.transform.position = new Vector3(7, -8, 1);
			ui.BGGOB.AddComponent<Renderer>();
			ui.BGGOB.AddComponent<BoxCollider>().size = new Vector3(40, 30, 0.1f);
			play.selectedGlowGOB = Make("selectedGlowGOB", null);
			// The glow starts at y -30, well below the board and out of view.
			play.selectedGlowGOB.transform.position = new Vector3(0, -30, 0);
			play.selectedGlowGOB.AddComponent<Renderer>();
			play.groupArray = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				play.groupArray[i] = Make("group" + (i + 1), null);
				// Groups stand at x 3, 7 and 11 on y -8, slightly in front of the tiles' plane at
				// z -0.2, and start inactive.
				play.groupArray[i].transform.position = new Vector3(3 + 4 * i, -8, -0.2f);
				play.groupArray[i].AddComponent<Renderer>();
				play.groupArray[i].SetActive(false);
			}
			ui.theme1 = Asset<Texture>("theme1");
			ui.theme2 = Asset<Texture>("theme2");
			ui.theme3 = Asset<Texture>("theme3");
			ui.theme4 = Asset<Texture>("theme4");
			ui.theme5 = Asset<Texture>("theme5");
			ui.uiTexture1 = Asset<Texture>("uiTexture1");
			ui.uiTexture2 = Asset<Texture>("uiTexture2");
			ui.uiTexture3 = Asset<Texture>("uiTexture3");
			ui.uiTexture4 = Asset<Texture>("uiTexture4");
			ui.uiTexture5 = Asset<Texture>("uiTexture5");
			Set(ui, "Shufflesound", Asset<AudioClip>("shuffle"));
			Set(play, "Explosionsound", Asset<AudioClip>("explosion"));

			play.allTiles = new GameObject[36];
			for (int i = 0; i < 36; i++)
			{
				// Tile names are zero-padded: tile01 to tile36.
				play.allTiles[i] = Tile("tile" + (i + 1).ToString("00"), new Vector3(1, 1.6f, 0.3f));
				play.allTiles[i].tag = "TILE";
				// Each tile's specialTileOrNot starts as its own name.
				play.allTiles[i].AddComponent<TileScript>().specialTileOrNot = play.allTiles[i].name;
			}
			Set(play, "Explosion", Prefab.Make("Explosion"));
		}

		/// <summary>Scene "3d": the prototype board and its pan and zoom camera.</summary>
		static void Prototype()
		{
			GameObject cameraObject = Make("Main Camera", null);
			cameraObject.tag = "MainCamera";
			// The camera's z of -10 lies between maxOutZ -15 and maxInZ -5.
			cameraObject.transform.position = new Vector3(7.5f, -7, -10);
			cameraObject.AddComponent<Camera>().orthographicSize = 6.5f;
			PinchZoom1 zoom = cameraObject.AddComponent<PinchZoom1>();
			zoom.minX = -4;
			zoom.maxX = 4;
			zoom.minY = -2.5f;
			zoom.maxY = 2.5f;
			zoom.maxOutZ = -15;
			zoom.maxInZ = -5;
			Script3d board = Make("Board", null).AddComponent<Script3d>();
			board.gameObj = new GameObject[19];
			for (int i = 0; i < 19; i++)
			{
				// The prototype board has 19 tiles, with a thinner collider than scene 0's tiles.
				board.gameObj[i] = Tile("tile" + (i + 1).ToString("00"), new Vector3(1, 1.5f, 0.2f));
			}
		}

		/// <summary>
		/// A null parent leaves the object at the top of the hierarchy.
		/// </summary>
		static GameObject Make(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			return go;
		}

		/// <summary>An inactive window with its buttons.</summary>
		static GameObject Window(string name, GameObject parent, params string[] buttons)
		{
			GameObject window = Make(name, parent);
			window.SetActive(false);
			foreach (string button in buttons)
			{
				Button(button, window);
			}
			return window;
		}

		static GameObject Button(string name, GameObject parent)
		{
			GameObject button = Make(name, parent);
			// Every button gets a DownState.
			button.AddComponent<DownState>();
			return button;
		}

		static UILabel Label(string name, GameObject parent)
		{
			return Make(name, parent).AddComponent<UILabel>();
		}

		static GameObject Dot(string name, GameObject parent)
		{
			GameObject dot = Make(name, parent);
			dot.AddComponent<UISprite>().spriteName = "nav_candyoff";
			return dot;
		}

		static GameObject Tile(string name, Vector3 size)
		{
			GameObject tile = Prefab.Make(name);
			tile.AddComponent<Renderer>();
			tile.AddComponent<BoxCollider>().size = size;
			return tile;
		}

		static T Asset<T>(string name) where T : Object, new()
		{
			// The asset carries only its name.
			return new T { name = name };
		}

		static AnimationClip Clip(string name, float length)
		{
			return new AnimationClip { name = name, length = length };
		}

		/// <summary>Sets a serialized field that is private to its script.</summary>
		static void Set(object target, string field, object value)
		{
			// GetField finds only fields declared on the target's own type or public inherited
			// ones, not private fields of a base class; an unknown name gives null, so SetValue
			// throws NullReferenceException, and a value of the wrong type throws
			// ArgumentException.
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
		}
	}
}
