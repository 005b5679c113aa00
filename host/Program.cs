// The example host: does Unity's part for the game. It builds the scenes (Scenes.cs), runs the
// engine stand-in's frames and turns typed commands (one a line) into a player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		/// <summary>Starts scene 0, or scene "3d" with that argument, and reads commands until quit.</summary>
		public static void Main(string[] args)
		{
			Start(args.Length > 0 ? args[0] : "0");
			string line;
			// The loop stops when Engine.quit is true, when input ends, or on a quit line; quit is
			// tested first, so a command that sets it ends the loop before another line is read.
			while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				Console.Write(Run(line));
			}
		}

		public static void Start(string level)
		{
			// Register has to come before Load, which looks the level up in Engine.builders; a
			// level name with no builder throws KeyNotFoundException.
			Scenes.Register();
			Engine.quit = false;
			Engine.Load(level);
			// This first frame runs Start on the new scene's behaviours, so a show right after
			// starting sees the scene as its first frame leaves it.
			Frame();
		}

		/// <summary>Runs one command and returns what it prints.</summary>
		public static string Run(string line)
		{
			// Words are split on single spaces, so a doubled space gives an empty word that Number
			// cannot parse; an empty line falls to the default case.
			string[] words = line.Trim().Split(' ');
			StringBuilder output = new StringBuilder();
			switch (words[0])
			{
			case "click":
			case "press":
			case "release":
				// The name is everything after the command word, so names with spaces such as MAIN
				// MENU work.
				string name = line.Trim().Substring(words[0].Length).Trim();
				GameObject button = Active(name);
				if (button == null)
				{
					return "no active object named " + name + "\n";
				}
				// click sends OnPress true, OnPress false and OnClick; press sends only the first,
				// release only the last two; each then runs a single frame.
				if (words[0] != "release")
				{
					button.SendMessage("OnPress", true);
				}
				if (words[0] != "press")
				{
					button.SendMessage("OnPress", false);
					button.SendMessage("OnClick");
				}
				Frame();
				break;
			case "tap":
				Mouse(Number(words, 1), Number(words, 2), EventType.MouseDown);
				Mouse(Number(words, 1), Number(words, 2), EventType.MouseUp);
				break;
			case "drag":
				Mouse(Number(words, 1), Number(words, 2), EventType.MouseDown);
				// A drag takes twelve frames: down at the start, ten frames moving evenly to the
				// end, then up; for drag 0 0 100 50 the third drag frame is at 30 15.
				for (int i = 1; i <= 10; i++)
				{
					Mouse(Step(words, 1, 3, i), Step(words, 2, 4, i), EventType.MouseDrag);
				}
				Mouse(Number(words, 3), Number(words, 4), EventType.MouseUp);
				break;
			case "pinch":
				// For pinch d each finger moves d/20 a frame for ten frames, so their gap changes
				// by d around 640 360: pinch 60 goes from 590 and 690 to 560 and 720, and pinch
				// -60 starts 160 apart at 560 and 720 and ends at 590 and 690.
				float half = Number(words, 1) / 20, apart = 50 + Math.Max(0, -Number(words, 1) / 2);
				Touches(new Vector2(640 - apart, 360), new Vector2(-half, 0), new Vector2(640 + apart, 360), new Vector2(half, 0));
				break;
			case "touch":
				Vector2 from = new Vector2(Number(words, 1), Number(words, 2));
				Touches(from, new Vector2((Number(words, 3) - from.x) / 10, (Number(words, 4) - from.y) / 10));
				break;
			case "key":
				if (words.Length < 2 || words[1] != "Escape")
				{
					return "unknown key\n";
				}
				Input.keyDown = KeyCode.Escape;
				Frame();
				break;
			case "wait":
				// Each second asked for is 30 frames, rounded: wait 0.5 runs 15 frames.
				for (int i = 0; i < Math.Round(Number(words, 1) * 30); i++)
				{
					Frame();
				}
				break;
			case "show":
				foreach (GameObject go in Engine.scene)
				{
					if (go.activeInHierarchy)
					{
						output.Append(Describe(go)).Append('\n');
					}
				}
				break;
			default:
				return "unknown command: " + line + "\n";
			}
			return output.ToString();
		}

		static float Number(string[] words, int index)
		{
			return float.Parse(words[index], CultureInfo.InvariantCulture);
		}

		static float Step(string[] words, int from, int to, int step)
		{
			return Number(words, from) + (Number(words, to) - Number(words, from)) * step / 10;
		}

		static GameObject Active(string name)
		{
			// The first match in creation order wins, so when two active objects share a name the
			// earlier one gets the input.
			foreach (GameObject go in Engine.scene)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>One frame of the mouse at the pixel; the button is down in the MouseDown frame only.</summary>
		static void Mouse(float x, float y, EventType type)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseButtonDown = type == EventType.MouseDown;
			Engine.guiEvents.Add(type);
			Frame();
		}

		/// <summary>Fingers (start, step per frame pairs) begin, move for 10 frames, and end.</summary>
		static void Touches(params Vector2[] fingers)
		{
			// Frame 0 is Began at the start with no delta, frames 1 to 10 are Moved with the step
			// as delta, and frame 11 is Ended at the last position with no delta.
			for (int frame = 0; frame <= 11; frame++)
			{
				Input.touches.Clear();
				for (int i = 0; i < fingers.Length; i += 2)
				{
					Vector2 step = frame >= 1 && frame <= 10 ? fingers[i + 1] : Vector2.zero;
					int moved = Math.Min(frame, 10);
					Input.touches.Add(new Touch
					{
						position = new Vector2(fingers[i].x + fingers[i + 1].x * moved, fingers[i].y + fingers[i + 1].y * moved),
						deltaPosition = step,
						phase = frame == 0 ? TouchPhase.Began : frame == 11 ? TouchPhase.Ended : TouchPhase.Moved
					});
				}
				Frame();
			}
			Input.touches.Clear();
		}

		/// <summary>A frame that loads a scene is followed by the new scene's first frame, as the screen would show it.</summary>
		static void Frame()
		{
			bool loaded = Engine.Frame();
			// Resetting after the engine frame keeps one-frame input from reaching later frames.
			Input.mouseButtonDown = false;
			Input.keyDown = KeyCode.None;
			if (loaded)
			{
				// The extra frame runs Start on the freshly loaded scene.
				Engine.Frame();
			}
		}

		/// <summary>The object's name and what the screen would show of it.</summary>
		static string Describe(GameObject go)
		{
			StringBuilder line = new StringBuilder(go.name);
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			Camera camera = go.GetComponent<Camera>();
			AudioSource audio = go.GetComponent<AudioSource>();
			if (label != null)
			{
				line.Append(" label \"" + label.text + "\"");
			}
			if (sprite != null)
			{
				line.AppendFormat(CultureInfo.InvariantCulture, " sprite {0} fill {1:F3}", sprite.spriteName, sprite.fillAmount);
			}
			if (go.renderer != null)
			{
				Texture texture = go.renderer.material.mainTexture;
				line.Append(" colour " + go.renderer.material.color + " texture " + (texture == null ? "none" : texture.name));
			}
			if (camera != null)
			{
				line.AppendFormat(CultureInfo.InvariantCulture, " camera {0} size {1:F2}", go.transform.position, camera.orthographicSize);
			}
			Animation animation = go.GetComponent<Animation>();
			Quaternion rotation = go.transform.rotation;
			// The rotation is read as a turn about z in degrees, brought into -180..180 and
			// rounded: z and w both 0.7071 give 2 × 45 = 90.
			double turned = Math.Round(Math.IEEERemainder(2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI, 360));
			Vector3 scale = go.transform.localScale;
			if (audio != null)
			{
				line.Append(audio.isPlaying ? " audio playing" : " audio stopped").Append(audio.mute ? " muted" : "");
				foreach (AudioClip oneShot in audio.oneShots)
				{
					line.Append(" sound " + oneShot.name);
				}
				// One-shots are cleared once printed, so each sound shows in one show only.
				audio.oneShots.Clear();
			}
			if (animation != null && animation.lastPlayed != null)
			{
				line.Append(" animation " + animation.lastPlayed);
			}
			// A screen position is printed only for objects with a collider, renderer or
			// HudTopMoveOut, and only while a main camera exists.
			if ((go.GetComponent<BoxCollider>() != null || go.renderer != null || go.GetComponent<HudTopMoveOut>() != null) && Camera.main != null)
			{
				Vector3 pixel = Camera.main.WorldToScreenPoint(go.transform.position);
				line.AppendFormat(CultureInfo.InvariantCulture, " at {0:F0} {1:F0}", pixel.x, pixel.y);
			}
			if (turned != 0)
			{
				line.AppendFormat(CultureInfo.InvariantCulture, " turned {0}", turned);
			}
			if (scale.x != 1 || scale.y != 1 || scale.z != 1)
			{
				// Only the x scale is printed, though a change on any axis triggers it.
				line.AppendFormat(CultureInfo.InvariantCulture, " scale {0:F2}", scale.x);
			}
			return line.ToString();
		}
	}
}
