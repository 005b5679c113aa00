/*
 * Runs the '3d' prototype scene and checks its tile board and its camera control. Tiles are the
 * cloned objects at z ≤ 0, so a matched tile moved to (10, 10, 10) drops out of the count. Colour
 * shows each tile's state: white for free, red for blocked, green for selected. Camera checks feed
 * touches one frame at a time through Input.touches and then read the camera transform.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PrototypeTests
{
	static GameObject[] Tiles
	{
		get { return Engine.scene.Where(go => go.name.EndsWith("(Clone)") && go.transform.position.z <= 0).ToArray(); }
	}

	[Fact]
	public void TheBoardIsDealtInPairsAndFreeTilesOfOneNameAreMatched()
	{
		// 68 tiles are expected, with each name appearing an even number of times so every kind
		// can pair. At least one red tile lies behind, at negative z.
		Player.Start("3d");
		Assert.Equal(68, Tiles.Length);
		Assert.All(Tiles.GroupBy(t => t.name), kind => Assert.Equal(0, kind.Count() % 2));
		GameObject[] free = Tiles.Where(t => t.renderer.material.color == Color.white).ToArray();
		GameObject[] blocked = Tiles.Where(t => t.renderer.material.color == Color.red).ToArray();
		Assert.Equal(68, free.Length + blocked.Length);
		Assert.Contains(blocked, t => t.transform.position.z < 0);
		GameObject[] pair = free.GroupBy(t => t.name).First(kind => kind.Count() >= 2).Take(2).ToArray();
		GameObject other = free.First(t => t.name != pair[0].name);

		// Console output is captured only around the blocked tap, which should print 'tile
		// blocked.' and leave the tile red.
		StringWriter printed = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(printed);
		Player.Tap(blocked[0]);
		Console.SetOut(console);
		Assert.Contains("tile blocked.", printed.ToString());
		Assert.Equal(Color.red, blocked[0].renderer.material.color);

		Player.Tap(other);
		Assert.Equal(Color.green, other.renderer.material.color);
		// A blocked tap leaves the green selection alone. A free tile of another name takes over
		// the selection, and its match removes both tiles.
		Player.Tap(blocked[0]);
		Assert.Equal(Color.red, blocked[0].renderer.material.color);
		Assert.Equal(Color.green, other.renderer.material.color);
		Player.Tap(pair[0]);
		Assert.Equal(Color.white, other.renderer.material.color);
		Assert.Equal(Color.green, pair[0].renderer.material.color);
		Player.Tap(pair[1]);
		Assert.Equal(new Vector3(10, 10, 10), pair[0].transform.position);
		Assert.Equal(new Vector3(10, 10, 10), pair[1].transform.position);
		Assert.Equal(66, Tiles.Length);
		// At least free.Length − 2 tiles are expected to stay white after the removal.
		Assert.True(Tiles.Count(t => t.renderer.material.color == Color.white) >= free.Length - 2);
	}

	[Fact]
	public void OneFingerPansWithinTheBoxAndTwoFingersMoveAlongForward()
	{
		Player.Start("3d");
		Transform camera = Camera.main.transform;
		// A still finger puts the camera at (4, 0, −10). Each touch command then pans it, first to
		// x −2 and then to (0, 0.4).
		HoldOneFinger(0);
		Assert.Equal(new Vector3(4, 0, -10), camera.position);
		Player.Run("touch 640 360 940 360");
		Assert.Equal(-2f, camera.position.x, 3);
		Assert.Equal(0f, camera.position.y, 3);
		Player.Run("touch 640 360 340 300");
		Assert.Equal(0f, camera.position.x, 3);
		Assert.Equal(0.4f, camera.position.y, 3);
		// With the pan box narrowed to ±3, forty right drags push x to the −3 edge, and further
		// one-finger frames keep it there.
		PinchZoom1 box = camera.GetComponent<PinchZoom1>();
		box.minX = -3;
		box.maxX = 3;
		for (int i = 0; i < 40; i++)
		{
			Player.Run("touch 640 360 940 360");
		}
		for (int i = 0; i < 2; i++)
		{
			HoldOneFinger(30);
			Assert.Equal(-3f, camera.position.x, 3);
		}
		// Pinching in moves forward in small steps and stops near z −5. Pinching out moves back,
		// and a later one-finger pan leaves z unchanged.
		Player.Run("pinch 300");
		Assert.InRange(camera.position.z, -9.8f, -9.7f);
		for (int i = 0; i < 30; i++)
		{
			Player.Run("pinch 300");
		}
		Assert.Equal(-5f, camera.position.z, 1);
		Player.Run("pinch -300");
		Assert.True(camera.position.z < -5.1f);
		float z = camera.position.z;
		Player.Run("touch 640 360 940 360");
		Assert.Equal(z, camera.position.z);
	}

	/// <summary>One frame of one finger moving by dx pixels.</summary>
	static void HoldOneFinger(float dx)
	{
		// The touch lasts for one engine frame only. Clearing it keeps later frames from seeing a
		// finger.
		Input.touches.Add(new Touch { deltaPosition = new Vector2(dx, 0), phase = TouchPhase.Moved });
		Engine.Frame();
		Input.touches.Clear();
	}
}
