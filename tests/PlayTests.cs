/*
 * Plays whole game scenes through the Player helper and checks what the player would see: pairs
 * being selected and removed, the star bar draining, stars being saved, levels unlocking, ads,
 * undo, hint, shuffle, theme, highlight, camera zoom and pan, and the pause, help and restart
 * windows. Each test begins with Player.Level or Player.Start. These clear PlayerPrefs, reset the
 * ad counter and seed Random, so no test depends on another's saved state. Layout strings are
 * semicolon-separated "row,column,layer" cells, the same form Player.Cell reads back from a tile's
 * position. A level deals two fewer tiles than its layout has entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayTests
{
	/// <summary>Eight tiles, all free.</summary>
	const string Spread = "4,4,0;4,10,0;4,16,0;4,22,0;10,4,0;10,10,0;10,16,0;10,22,0;17,2,0;17,28,0";

	/// <summary>
	/// Resolved on each access, so it follows the fresh scene that every Player.Level call starts.
	/// </summary>
	static UIManager UI
	{
		get { return UIManager.uiInstance; }
	}

	[Fact]
	public void TappingFreeTilesSelectsAndRemovesPairsAndABlockedTileTilts()
	{
		// Six tiles in two rows of three, plus the two held-back cells. In each row the middle
		// tile is shut in on both sides.
		Player.Level("KIDDIE", "10,10,0;10,12,0;10,14,0;12,10,0;12,12,0;12,14,0;17,2,0;17,28,0");
		Dictionary<string, GameObject> at = Player.Tiles.ToDictionary(Player.Cell, t => t);
		// Kinds are forced so that only 10,10,0 and 10,14,0 match. The middle tiles keep their
		// seeded kinds but are never paired here.
		foreach (var kind in new Dictionary<string, string> { { "10,10,0", "a" }, { "10,14,0", "a" }, { "12,10,0", "b" }, { "12,14,0", "c" } })
		{
			at[kind.Key].GetComponent<TileScript>().specialTileOrNot = kind.Value;
		}
		// A first tap on a free tile moves the selection glow onto it and plays the click sound.
		Player.Tap(at["10,10,0"]);
		Assert.Equal(at["10,10,0"].transform.position.x, GamePlay.gamePlayInstance.selectedGlowGOB.transform.position.x);
		Assert.Equal("tileClick", Player.CameraAudio.lastOneShot.name);
		// Tapping a free tile of another kind ('b' against 'a') moves the selection instead of
		// removing anything.
		Player.Tap(at["12,10,0"]);
		Assert.Equal(at["12,10,0"].transform.position.y, GamePlay.gamePlayInstance.selectedGlowGOB.transform.position.y);
		// 10,12,0 is blocked between its row neighbours. Tapping it drops the selection, parking
		// the glow at y −30 (the same y a removed tile reaches below), and tilts the whole row.
		Player.Tap(at["10,12,0"]);
		Assert.Equal(-30f, GamePlay.gamePlayInstance.selectedGlowGOB.transform.position.y);
		Assert.Equal(new[] { "10,10,0", "10,12,0", "10,14,0" }, Player.Tiles.Where(t => t.GetComponent<TileScript>().tiltBool).Select(Player.Cell).OrderBy(c => c));
		// After half a second the tilted tile is expected to sit at 358° about y, compared by the
		// quaternion's y component to three decimals. No tile was removed, so six remain.
		Player.Run("wait 0.5");
		Assert.Equal(Quaternion.Euler(0, 358, 0).y, at["10,12,0"].transform.rotation.y, 3);
		Assert.Equal(6, Player.Tiles.Count);
		// The two 'a' tiles at the row ends are both free and match, so two taps remove them. Four
		// tiles remain, an explosion shows, and its sound plays from the UI's audio source.
		Player.Tap(at["10,10,0"]);
		Player.Tap(at["10,14,0"]);
		Assert.Equal(4, Player.Tiles.Count);
		Assert.DoesNotContain(at["10,14,0"], Player.Tiles);
		Assert.True(Player.Shown("Explosion(Clone)"));
		Assert.Equal("explosion", UI.GetComponent<AudioSource>().lastOneShot.name);
		// The removed tile object still exists; within 0.1 s it is expected to reach y −30.
		Player.Run("wait 0.1");
		Assert.Equal(-30f, at["10,14,0"].transform.position.y);
	}

	[Fact]
	public void TheStarBarDrainsByTheModesRateAndPairsFillItBack()
	{
		// Drain per step for each mode. One step falls within 1.1 seconds, so KIDDIE should read 1
		// − 0.01 = 0.99 and HARD 1 − 0.0025 = 0.9975.
		foreach (var rate in new Dictionary<string, float> { { "KIDDIE", 0.01f }, { "EASY", 0.008f }, { "NORMAL", 0.005f }, { "HARD", 0.0025f } })
		{
			Player.Level(rate.Key, Spread);
			Player.Run("wait 1.1");
			Assert.Equal(1 - rate.Value, UI.StarBarSprite.fillAmount, 4);
			// Any removed pair is expected to refill the bar to exactly 1.
			Player.RemovePair();
			Assert.Equal(1f, UI.StarBarSprite.fillAmount, 4);
		}
		// The loop leaves a HARD level running. Setting the fill directly probes the star
		// thresholds: from 0.6, one drain step turns the first bar star off but keeps the second.
		UI.StarBarSprite.fillAmount = 0.6f;
		Player.Run("wait 1.1");
		Assert.False(UI.barStar1.activeSelf);
		Assert.True(UI.barStar2.activeSelf);
		// From 0.38, one step turns the second star off too, and a pair that refills the bar
		// brings it back.
		UI.StarBarSprite.fillAmount = 0.38f;
		Player.Run("wait 1.1");
		Assert.False(UI.barStar2.activeSelf);
		Player.RemovePair();
		Assert.True(UI.barStar2.activeSelf);
	}

	[Fact]
	public void ClearingTheBoardEndsTheGameSavesStarsAndOpensTheNextLevel()
	{
		// Uses the level's own layout. Characters 4–5 of each tile name are expected to be a kind
		// number from 1 to 12.
		Player.Level("KIDDIE");
		Assert.All(Player.Tiles, t => Assert.InRange(int.Parse(t.name.Substring(4, 2)), 1, 12));
		// Clearing K1 is expected to save three stars as 't.3' and write 't.0' under K2. The
		// game-over window replaces the bottom HUD, and camera audio stops after its last
		// one-shot.
		Player.ClearBoard();
		Assert.True(Player.Shown("gameOverWindow") && Player.Shown("NEXTLEVEL") && !Player.Shown("hudBottom"));
		Assert.True(Player.Shown("gameOverStar3"));
		Assert.Equal("t.3", PlayerPrefs.GetString("K1"));
		Assert.Equal("t.0", PlayerPrefs.GetString("K2"));
		Assert.Equal("fireParticle", Player.CameraAudio.lastOneShot.name);
		Assert.False(Player.CameraAudio.isPlaying);
		// Within 0.2 s the game-over scaling object is expected to shrink below 3.91. No ad shows
		// after a first finished game.
		Player.Run("wait 0.2");
		Assert.True(UI.scaleDownGOB.transform.localScale.x < 3.91f);
		Assert.Equal(0, Advertisement.shows);
		// NEXTLEVEL starts K2 in play with a full deal, that is, layout entries minus two.
		Player.Run("click NEXTLEVEL");
		Assert.Equal("K2", UIManager.currentLevelName);
		Assert.Equal(Modes.PLAYMODE, UI.CURRENTMODE);
		Assert.Equal(LevelInformation.instance.levelArrayValues.Count - 2, Player.Tiles.Count);
		// A level that already holds stars keeps them: clearing K2 must not reset K3 to 't.0'.
		PlayerPrefs.SetString("K3", "t.2");
		Player.ClearBoard();
		Assert.Equal("t.2", PlayerPrefs.GetString("K3"));
	}

	[Fact]
	public void TheThirdFinishedGameShowsAnAdAndTheLastLevelOfAModeHasNoNextLevel()
	{
		// Two finished games are already recorded, so this finish is the third one and shows
		// exactly one ad.
		Player.Start();
		PlayerPrefs.SetInt("GameOverCount", 2);
		// E30 gets the same 't.0' entry that a cleared level writes for its successor. The drag
		// turns the level page before level 30 is clicked.
		PlayerPrefs.SetString("E30", "t.0");
		Player.Run("click PLAY", "click EASY", "drag 900 300 300 300", "wait 0.6", "click 30");
		Player.ClearBoard();
		Assert.Equal(1, Advertisement.shows);
		// E30 is expected to be EASY's last level: no NEXTLEVEL button, and E31 reads back as the
		// empty default.
		Assert.False(Player.Shown("NEXTLEVEL"));
		Assert.Equal("", PlayerPrefs.GetString("E31"));
		// In HARD, level 30 is not last, so clearing it shows NEXTLEVEL and writes 't.0' for H31.
		// H60 is then expected to be the last HARD level.
		PlayerPrefs.SetString("H30", "t.0");
		Player.Run("click MAIN MENU", "click PLAY", "click HARD", "drag 300 300 900 300", "wait 0.6", "click 30");
		Player.ClearBoard();
		Assert.True(Player.Shown("NEXTLEVEL"));
		Assert.Equal("t.0", PlayerPrefs.GetString("H31"));
		Player.Run("click NEXTLEVEL");
		Assert.Equal("H31", UIManager.currentLevelName);
		PlayerPrefs.SetString("H60", "t.0");
		Player.Run("click PAUSE", "click MAIN MENU", "click PLAY", "click HARD", "drag 900 300 300 300", "wait 0.6", "click 60");
		Player.ClearBoard();
		Assert.False(Player.Shown("NEXTLEVEL"));
	}

	[Fact]
	public void UndoPutsRemovedPairsBackLastFirst()
	{
		Player.Level("EASY", Spread);
		// Positions are recorded before any removal, so undone tiles can be checked against their
		// home cells.
		Dictionary<GameObject, Vector3> home = Player.Tiles.ToDictionary(t => t, t => t.transform.position);
		GameObject[] first = Player.RemovePair();
		GameObject[] second = Player.RemovePair();
		// One undo restores only the most recent pair, at its original position. The next two
		// undos leave every tile back, including the first pair.
		Player.Run("click UNDO");
		Assert.Contains(second[0], Player.Tiles);
		Assert.DoesNotContain(first[0], Player.Tiles);
		Assert.Equal(home[second[1]], second[1].transform.position);
		Player.Run("click UNDO", "click UNDO");
		Assert.Equal(home.Count, Player.Tiles.Count);
		Assert.Equal(home[first[0]], first[0].transform.position);
	}

	[Fact]
	public void HintTiltsAFreePairStepsOnAndOpensTheShopWhenOut()
	{
		// Four tiles set ten columns apart, so all are free.
		Player.Level("HARD", "10,10,0;10,20,0;12,10,0;12,20,0;17,2,0;17,28,0");
		// One hint from a fresh save is expected to tilt exactly two tiles and leave 29, both on
		// the label and saved under HINT.
		Player.Run("click HINT");
		Assert.Equal(2, Player.Tiles.Count(t => t.GetComponent<TileScript>().tiltBool));
		Assert.Equal("29", UI.hintLabel.text);
		Assert.Equal("29", PlayerPrefs.GetString("HINT"));
		GameObject[] firstHint = Player.Tiles.Where(t => t.GetComponent<TileScript>().tiltBool).ToArray();
		// After the tilt ends, a second hint must point at a different pair, so neither of the
		// first two tiles is tilted.
		Player.Run("wait 0.5", "click HINT");
		Assert.DoesNotContain(firstHint, t => t.GetComponent<TileScript>().tiltBool);
		// With no hints left, HINT opens the shop. Its way back leads to the game rather than the
		// main menu and returns to PLAYMODE.
		UI.noOfHints = 0;
		Player.Run("click HINT");
		Assert.True(Player.Shown("ShopWindow") && Player.Shown("SHOPTOGAMEPLAY") && !Player.Shown("SHOPTOMAINMENU"));
		Assert.Equal("HINTS : 0", UI.hintLabelShop.text);
		Player.Run("click SHOPTOGAMEPLAY");
		Assert.True(Player.Shown("hudBottom") && !Player.Shown("ShopWindow"));
		Assert.Equal(Modes.PLAYMODE, UI.CURRENTMODE);
	}

	[Fact]
	public void ShuffleDealsTheTilesToNewCellsAndNoMoreMovesAsksFirst()
	{
		Player.Level("NORMAL");
		Dictionary<GameObject, string> before = Player.Tiles.ToDictionary(t => t, Player.Cell);
		// A shuffle keeps the same set of occupied cells but moves at least one tile. It shows the
		// shuffling text with one of the group objects for under 1.6 s and leaves a free pair.
		Player.Run("click SHUFFLE");
		Assert.True(Player.Shown("ShufflingText"));
		Player.Run("wait 0.1");
		Assert.True(Player.Shown("group1") || Player.Shown("group2") || Player.Shown("group3"));
		Player.Run("wait 1.5");
		Assert.False(Player.Shown("ShufflingText"));
		Assert.Equal("shuffle", UI.GetComponent<AudioSource>().lastOneShot.name);
		Assert.Equal(before.Values.OrderBy(c => c), Player.Tiles.Select(Player.Cell).OrderBy(c => c));
		Assert.Contains(Player.Tiles, t => before[t] != Player.Cell(t));
		Assert.NotNull(Player.FreePair());

		// Four tiles in a row. Both ends get kind 'end', and each middle tile gets its own
		// instance ID as its kind, so once the ends go the two left are free but unmatched.
		Player.Level("KIDDIE", "10,10,0;10,12,0;10,14,0;10,16,0;17,2,0;17,28,0");
		GameObject[] ends = Player.Tiles.Where(t => Player.Cell(t) == "10,10,0" || Player.Cell(t) == "10,16,0").ToArray();
		foreach (GameObject tile in Player.Tiles)
		{
			tile.GetComponent<TileScript>().specialTileOrNot = ends.Contains(tile) ? "end" : tile.GetInstanceID().ToString();
		}
		Player.Tap(ends[0]);
		Player.Tap(ends[1]);
		// With no moves left, a prompt pauses the game. YES shuffles, and after a second play
		// resumes with the shuffle flag cleared.
		Assert.True(Player.Shown("popUpWindow"));
		Assert.Equal(Modes.PAUSEMODE, UI.CURRENTMODE);
		Player.Run("click YES", "wait 1");
		Assert.Equal(Modes.PLAYMODE, UI.CURRENTMODE);
		Assert.False(GamePlay.gamePlayInstance.shuffleBool);
	}

	[Fact]
	public void ThemeCyclesFiveThemesOverTheBoardAndIsSaved()
	{
		Player.Level("KIDDIE");
		// A removed pair is included because a theme change retextures removed tiles and the group
		// objects as well as the board.
		GameObject[] removed = Player.RemovePair();
		// Three clicks from a fresh save give theme 3, saved as 3. Three more go to 4, then 5,
		// then wrap to theme 1.
		Player.Run("click THEME", "click THEME", "click THEME");
		Assert.Equal("theme3", UI.BGGOB.renderer.material.mainTexture.name);
		Assert.All(Player.Tiles.Concat(removed).Concat(GamePlay.gamePlayInstance.groupArray), t => Assert.Equal("uiTexture3", t.renderer.material.mainTexture.name));
		Assert.Equal(3, PlayerPrefs.GetInt("Theme"));
		Player.Run("click THEME", "click THEME", "click THEME");
		Assert.Equal("theme1", UI.BGGOB.renderer.material.mainTexture.name);
	}

	[Fact]
	public void HighlightGreysBlockedTilesAndItsFirstUseCostsStars()
	{
		Player.Level("HARD");
		// Tiles start white. HIGHLIGHT greys the blocked ones, and its first use is expected to
		// leave the bar at 0.6 − 0.0025, one HARD drain step below 0.6.
		Assert.All(Player.Tiles, t => Assert.Equal(Color.white, t.renderer.material.color));
		Player.Run("click HIGHLIGHT");
		Assert.Contains(Player.Tiles, t => t.renderer.material.color == Color.grey);
		Assert.Equal(0.6f - 0.0025f, UI.StarBarSprite.fillAmount, 4);
		// A second click turns the highlighting off. Using it again costs nothing more.
		Player.Run("click HIGHLIGHT");
		Assert.All(Player.Tiles, t => Assert.Equal(Color.white, t.renderer.material.color));
		Player.Run("click HIGHLIGHT");
		Assert.Equal(0.6f - 0.0025f, UI.StarBarSprite.fillAmount, 4);
	}

	[Fact]
	public void PlusMinusPinchAndDragZoomAndPanTheCamera()
	{
		Player.Level("EASY");
		Camera camera = Camera.main;
		// One PLUS click is expected to give 6.45, which is 0.05 below the 6.5 that MINUS clamps
		// to. Holding PLUS keeps zooming until release, down to a floor of 3.5.
		Player.Run("click PLUS");
		Assert.Equal(6.45f, camera.orthographicSize, 3);
		Player.Run("press PLUS", "wait 1");
		Assert.True(camera.orthographicSize < 5.5f);
		Player.Run("release PLUS", "wait 1");
		// The size reached after a one-second hold, checked at the end to still be below 5.5.
		float held = camera.orthographicSize;
		Player.Run("press PLUS", "wait 5", "release PLUS");
		Assert.Equal(3.5f, camera.orthographicSize);
		// At size 3.5, a right drag pans the camera left past 7 − 0.3·9 = 4.3. Three drags stop at
		// the edge, 7 − 11.56 + 3.5·16/9 − 0.31 ≈ 1.35.
		Player.Run("drag 300 300 900 300");
		Assert.True(camera.transform.position.x < 7 - 0.3f * 9);
		Player.Run("drag 300 300 900 300", "drag 300 300 900 300");
		Assert.True(camera.transform.position.x >= 7 - 11.56f + 3.5f * 16 / 9 - 0.31f);
		// A MINUS click widens to 3.55 and pulls x to 7 − (6.5 − 3.55) = 4.05.
		Player.Run("click MINUS");
		Assert.Equal(3.55f, camera.orthographicSize, 3);
		Assert.Equal(7 - (6.5f - 3.55f), camera.transform.position.x, 3);
		// A pinch of −300 widens to 3.75 and puts the camera back at (7, −8, −10). A pinch of +300
		// narrows it back to 3.55.
		Player.Run("pinch -300");
		Assert.Equal(3.75f, camera.orthographicSize, 3);
		Assert.Equal(new Vector3(7, -8, -10), camera.transform.position);
		Player.Run("pinch 300");
		Assert.Equal(3.55f, camera.orthographicSize, 3);
		// A held MINUS followed by one more click stays at the 6.5 limit and leaves the camera
		// recentred.
		Player.Run("press MINUS", "wait 5", "release MINUS", "click MINUS");
		Assert.Equal(6.5f, camera.orthographicSize);
		Assert.Equal(new Vector3(7, -8, -10), camera.transform.position);
		Assert.True(held < 5.5f);
	}

	[Fact]
	public void PauseAndHelpHideThePlayAndBringItBack()
	{
		Player.Level("NORMAL");
		// Pausing hides both HUDs, shows the level label and stops the camera audio. After 0.5 s
		// every tile shares the first tile's x to three decimals.
		Player.Run("click PAUSE");
		Assert.True(Player.Shown("pauseWindow") && !Player.Shown("hudBottom") && !Player.Shown("hudtopLeft"));
		Assert.Equal("Sugar  Rush  1", UI.levelNameLabel.text);
		Assert.False(Player.CameraAudio.isPlaying);
		Player.Run("wait 0.5");
		Assert.All(Player.Tiles, t => Assert.Equal(Player.Tiles[0].transform.position.x, t.transform.position.x, 3));
		// Resuming brings back the HUD and the audio, and puts each tile in its own cell, which
		// the distinct-cell count checks. Escape also pauses.
		Player.Run("click RESUME", "wait 1");
		Assert.True(Player.Shown("hudBottom") && !Player.Shown("pauseWindow") && Player.CameraAudio.isPlaying);
		Assert.Equal(Player.Tiles.Count, Player.Tiles.Select(Player.Cell).Distinct().Count());
		Player.Run("key Escape");
		Assert.True(Player.Shown("pauseWindow"));
		// Help opened from the HUD keeps PAUSEMODE until HELPTOGAMEPLAY returns to PLAYMODE.
		Player.Run("click RESUME", "click HELPHUD");
		Assert.True(Player.Shown("HelpScroll") && Player.Shown("HELPTOGAMEPLAY") && !Player.Shown("hudBottom"));
		Assert.Equal(Modes.PAUSEMODE, UI.CURRENTMODE);
		Player.Run("click HELPTOGAMEPLAY");
		Assert.True(Player.Shown("hudBottom") && !Player.Shown("HelpWindow"));
		Assert.Equal(Modes.PLAYMODE, UI.CURRENTMODE);
	}

	[Fact]
	public void RestartLevelsAndMainMenuReloadTheScene()
	{
		Player.Level("HARD");
		GameObject oldTile = Player.Tiles[0];
		// RESTART destroys the old tiles, so Unity's overloaded == reports the old reference as
		// null, and starts H1 again with a full deal.
		Player.Run("click PAUSE", "click RESTART");
		Assert.True(oldTile == null);
		Assert.Equal("H1", UIManager.currentLevelName);
		Assert.Equal(Modes.PLAYMODE, UI.CURRENTMODE);
		Assert.Equal(LevelInformation.instance.levelArrayValues.Count - 2, Player.Tiles.Count);
		Assert.True(Player.Shown("hudBottom") && !Player.Shown("MenuWindow"));
		// LEVELS opens the HARD level window in MENUMODE. From there, level 1 and then MAIN MENU
		// bring back the menu.
		Player.Run("click PAUSE", "click LEVELS");
		Assert.True(Player.Shown("HardWindow") && Player.Shown("1") && Player.Shown("dot4"));
		Assert.Equal(Modes.MENUMODE, UI.CURRENTMODE);
		Player.Run("click 1", "click PAUSE", "click MAIN MENU");
		Assert.True(Player.Shown("MenuWindow") && !Player.Shown("hudBottom"));
	}

	[Fact]
	public void TappingTheBackgroundTogglesTheBottomHudAndTheTopHudComesIn()
	{
		Player.Level("KIDDIE");
		Animation hud = UI.hudBottomRoot.GetComponent<Animation>();
		// Each background tap plays the other bottom-HUD animation, first the left one and then
		// the right one. Within two seconds the top HUD is expected to sit at y 0.
		Player.Run("tap 100 700");
		Assert.True(hud.IsPlaying("hudBtmleft"));
		Player.Run("tap 100 700");
		Assert.True(hud.IsPlaying("hudBtmright"));
		Player.Run("wait 2");
		Assert.Equal(0f, UI.hudTopRoot.transform.position.y, 2);
	}

	[Fact]
	public void TheZoomHintShowsWhenALevelStartsAndHidesAtTheEndOfItsAnimation()
	{
		Player.Level("EASY");
		// The zoom hint stays up for between 2.9 and 3.1 seconds after the level starts, then
		// clears its first-time flag.
		Assert.True(Player.Shown("ZoomLabel"));
		Player.Run("wait 2.9");
		Assert.True(Player.Shown("ZoomLabel"));
		Player.Run("wait 0.2");
		Assert.False(Player.Shown("ZoomLabel"));
		Assert.False(UI.ZoomLabelFirstTime);
	}

	[Fact]
	public void ATileIsBlockedWhenCoveredFromAboveOrShutInOnBothSides()
	{
		// 10,12,0 is shut in by 10,10,0 and 11,14,0, and 4,20,0 is covered by 5,21,1 one layer up;
		// the other four tiles are free. Expected lists are in string order, so '11,…' sorts
		// before '4,…'.
		Player.Level("NORMAL", "10,10,0;10,12,0;11,14,0;4,20,0;5,21,1;4,26,0;17,2,0;17,28,0");
		GamePlay.gamePlayInstance.TilesBlocking();
		Assert.Equal(new[] { "10,10,0", "11,14,0", "4,26,0", "5,21,1" }, GamePlay.gamePlayInstance.listGobHighlighted.Select(Player.Cell).OrderBy(c => c));
		// 11,1,0 lies under 11,1,1, so it is the only tile left off the free list, and HIGHLIGHT
		// greys it.
		Player.Level("NORMAL", "5,0,0;11,1,0;11,1,1;9,10,0;17,20,0;17,24,0");
		Player.Run("click HIGHLIGHT");
		Assert.Equal(new[] { "11,1,1", "5,0,0", "9,10,0" }, GamePlay.gamePlayInstance.listGobHighlighted.Select(Player.Cell).OrderBy(c => c));
		Assert.Equal(Color.grey, Player.Tiles.First(t => Player.Cell(t) == "11,1,0").renderer.material.color);
	}

	[Fact]
	public void AShuffleWithOneFreeTileMovesItToAHeldBackSlot()
	{
		// Each key is a stack of tiles on one cell, and its value is the held-back cell the
		// shuffle is expected to use. Only the top of a stack is free, so no pair exists until one
		// tile moves out.
		foreach (var level in new Dictionary<string, string> { { "10,14,0;10,14,1;10,14,2;10,14,3", "17,2,0" }, { "10,14,0;10,14,1", "17,28,0" } })
		{
			Player.Level("EASY", level.Key + ";17,2,0;17,28,0");
			Player.Run("click SHUFFLE", "wait 1");
			Assert.Contains(level.Value, Player.Tiles.Select(Player.Cell));
			// Exactly one tile leaves the stack: with four tiles, three stay on the stack's cells,
			// and a free pair then exists.
			Assert.Equal(Player.Tiles.Count - 1, Player.Tiles.Select(Player.Cell).Intersect(level.Key.Split(';')).Count());
			Assert.NotNull(Player.FreePair());
		}
	}
}
