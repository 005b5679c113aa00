/*
 * Xunit tests that drive the game through Player's click, key, drag and wait commands. They check
 * menus, saved progress, sound settings, level pages, the dealt board, help and the shop through
 * what is shown, sprite names, labels and UIManager's static state.
 */
using System.Collections.Generic;
using Soomla;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartSetsUpProgressAndShowsTheMainMenuWithMusic()
	{
		Player.Start();
		// A first start gives 30 hints, "t.0" for the first level of a mode and "f" for later
		// ones, here K2 and H60.
		Assert.Equal("30", PlayerPrefs.GetString("HINT"));
		Assert.Equal("t.0", PlayerPrefs.GetString("K1"));
		Assert.Equal("f", PlayerPrefs.GetString("K2"));
		Assert.Equal("t.0", PlayerPrefs.GetString("H1"));
		Assert.Equal("f", PlayerPrefs.GetString("H60"));
		Assert.Equal("TRUETRUE", PlayerPrefs.GetString("SOUND") + PlayerPrefs.GetString("MUSIC"));
		Assert.True(Player.Shown("MenuWindow") && Player.Shown("MenuBgWindow"));
		Assert.True(Player.CameraAudio.isPlaying && !Player.CameraAudio.mute);
	}

	[Fact]
	public void MenuButtonsOpenAndCloseTheirScreensWithAClickSound()
	{
		Player.Start();
		Player.Run("click PLAY");
		Assert.True(Player.Shown("ModeWindow") && !Player.Shown("MenuWindow"));
		Assert.Equal("buttonClick", Player.CameraAudio.lastOneShot.name);
		Player.Run("click MODETOMENU", "click OPTIONS");
		Assert.True(Player.Shown("OptionsWindow"));
		Player.Run("click OPTIONSTOMENU", "click SHOPMM");
		Assert.Equal("HINTS : 30", Player.Find("hintLabelShop").GetComponent<UILabel>().text);
		Player.Run("click SHOPTOMAINMENU");
		Assert.True(Player.Shown("MenuWindow") && !Player.Shown("ShopWindow"));
	}

	[Fact]
	public void EscapeGoesBackAScreenAndOnTheMenuAsksBeforeQuitting()
	{
		Player.Start();
		// Escape on the easy level page returns to the mode screen and hides its level buttons,
		// such as "1".
		Player.Run("click PLAY", "click EASY", "key Escape");
		Assert.True(Player.Shown("ModeWindow") && !Player.Shown("EasyWindow") && !Player.Shown("1"));
		// A second Escape returns to the main menu, and a third asks for confirmation there
		// instead of quitting.
		Player.Run("key Escape", "key Escape");
		Assert.True(Player.Shown("ConformationScreen"));
		// A 600-pixel drag from right to left moves the hard levels on to SCREENTWO, and the
		// dialog stays closed after ConfrmNo.
		Player.Run("click ConfrmNo", "click PLAY", "click HARD", "drag 900 300 300 300");
		Assert.False(Player.Shown("ConformationScreen"));
		Assert.Equal("SCREENTWO", UIManager.currentScreenNo);
		Player.Run("click LEVELSTOHARD", "click MODETOMENU", "click OPTIONS", "click RESET", "click ResetNo", "key Escape");
		Assert.True(Player.Shown("MenuWindow") && !Player.Shown("OptionsWindow"));
		Player.Run("key Escape");
		Assert.True(Player.Shown("ConformationScreen"));
		Player.Run("click ConfrmNo", "click OPTIONS", "click OPTIONSTOMENU", "key Escape");
		Assert.True(Player.Shown("ConformationScreen"));
		Player.Run("click ConfrmYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelScreensShowLocksAndStarsAndTurnPagesByDragging()
	{
		Player.Start();
		// The digit after "t." is the star count the test expects: K1 "t.2" gives two filled
		// stars, H2 "t.1" one.
		PlayerPrefs.SetString("H2", "t.1");
		PlayerPrefs.SetString("K1", "t.2");
		Player.Run("click PLAY", "click KIDDIE");
		Assert.Equal(new[] { "Candystar", "Candystar", "CnadyStatEmpty" }, Stars("1"));
		// K2 is still "f", so level 2 of this mode shows the locked sprite with its second star
		// hidden.
		Assert.Equal("levelselectionlocked_button", Player.Find("2").GetComponent<UISprite>().spriteName);
		Assert.False(Player.Find("2").GetComponent<LevelUnlock>().starGOB[1].activeSelf);
		Player.Run("click LEVELSTOKIDDIE", "click HARD");
		Assert.Equal(new[] { "Candystar", "CnadyStatEmpty", "CnadyStatEmpty" }, Stars("2"));
		// The hard page shows dots up to dot4, and level 16 is not on the first page.
		Assert.True(Player.Shown("dot4") && !Player.Shown("16"));
		Player.Run("drag 900 300 300 300");
		Assert.Equal("nav_candyon", Player.Find("dot2").GetComponent<UISprite>().spriteName);
		// Three leftward drags in all reach SCREENFOUR, which shows level 60; a rightward drag
		// then goes back one page.
		Player.Run("wait 0.6", "drag 900 300 300 300", "drag 900 300 300 300", "wait 0.6");
		Assert.Equal("SCREENFOUR", UIManager.currentScreenNo);
		Assert.True(Player.Shown("60"));
		Player.Run("drag 300 300 900 300");
		Assert.Equal("SCREENTHREE", UIManager.currentScreenNo);
	}

	static string[] Stars(string level)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			names.Add(Player.Find(level).GetComponent<LevelUnlock>().starGOB[i].GetComponentInChildren<UISprite>().spriteName);
		}
		return names.ToArray();
	}

	[Fact]
	public void AnOpenLevelButtonDealsTheBoardAndALockedOneDoesNothing()
	{
		Player.Start();
		Player.Run("click PLAY", "click NORMAL", "click 2");
		// Level 2 is locked here, so its click leaves the game in MENUMODE.
		Assert.Equal(Modes.MENUMODE, UIManager.uiInstance.CURRENTMODE);
		Player.Run("click 1");
		Assert.Equal(Modes.PLAYMODE, UIManager.uiInstance.CURRENTMODE);
		Assert.Equal("N1", UIManager.currentLevelName);
		List<GameObject> tiles = GamePlay.gamePlayInstance.listGOB;
		// Two fewer tiles are dealt than levelArrayValues has rows, and each tile shows the
		// uiTexture3 texture.
		Assert.Equal(LevelInformation.instance.levelArrayValues.Count - 2, tiles.Count);
		Dictionary<string, int> kinds = new Dictionary<string, int>();
		foreach (GameObject tile in tiles)
		{
			string kind = tile.GetComponent<TileScript>().specialTileOrNot;
			kinds[kind] = kinds.ContainsKey(kind) ? kinds[kind] + 1 : 1;
			Assert.Equal("uiTexture3", tile.renderer.material.mainTexture.name);
		}
		// Each tile kind occurs an even number of times.
		Assert.All(kinds.Values, n => Assert.Equal(0, n % 2));
		Assert.True(Player.Shown("hudBottom") && Player.Shown("hudtopLeft") && !Player.Shown("NormalWindow"));
		Assert.Equal("30", UIManager.uiInstance.hintLabel.text);
	}

	[Fact]
	public void OptionsSwitchSoundAndMusicAndResetAsks()
	{
		Player.Start();
		PlayerPrefs.SetString("K2", "t.0");
		Player.Run("click OPTIONS", "click SoundOn", "click MusicOn", "wait 0.1");
		Assert.True(Player.Shown("SoundOff") && Player.Shown("MusicOff") && !Player.Shown("SoundOn"));
		Assert.Equal("FALSEFALSE", PlayerPrefs.GetString("SOUND") + PlayerPrefs.GetString("MUSIC"));
		Assert.True(Player.CameraAudio.mute);
		// Cleared so the next check shows that RESET alone plays no click.
		Player.CameraAudio.lastOneShot = null;
		Player.Run("click RESET");
		Assert.Null(Player.CameraAudio.lastOneShot);
		Player.Run("click ResetNo");
		Assert.Equal("t.0", PlayerPrefs.GetString("K2"));
		Player.Run("click RESET", "click ResetYes");
		// ResetYes returns K2 to "f" and sets sound and music back to TRUE.
		Assert.Equal("f", PlayerPrefs.GetString("K2"));
		Assert.Equal("TRUETRUE", PlayerPrefs.GetString("SOUND") + PlayerPrefs.GetString("MUSIC"));
		Player.Run("click MusicOff", "wait 0.1");
		Assert.True(Player.CameraAudio.isPlaying && !Player.CameraAudio.mute);
	}

	[Fact]
	public void HelpTilesTiltAndChangeSprite()
	{
		Player.Start();
		// The three-second wait lets the help tiles take the candy4 sprite and turn away from the
		// identity rotation.
		Player.Run("click OPTIONS", "click HELP", "wait 3");
		Assert.True(Player.Shown("HelpScroll") && Player.Shown("HELPTOOPTIONS") && !Player.Shown("HELPTOGAMEPLAY"));
		Assert.Equal("candy4", Player.Find("helpTileSprite1").GetComponent<UISprite>().spriteName);
		Assert.NotEqual(Quaternion.identity, Player.Find("helpTile1").transform.rotation);
		Player.Run("click HELPTOOPTIONS");
		Assert.True(Player.Shown("OptionsWindow") && !Player.Shown("HelpWindow"));
	}

	[Fact]
	public void ShopPacksAddHintsOnlyWhenTheMarketPays()
	{
		Player.Start();
		// Before testPays is set, buying 30H leaves the hints at 30.
		Player.Run("click SHOPMM", "click 30H");
		Assert.Equal("30", PlayerPrefs.GetString("HINT"));
		StoreInventory.testPays = true;
		// Once the market pays, 70H adds to the 30 hints: 30 + 70 = 100, saved and shown in the
		// shop label.
		Player.Run("click 70H");
		Assert.Equal(100, UIManager.uiInstance.noOfHints);
		Assert.Equal("100", PlayerPrefs.GetString("HINT"));
		Assert.Equal("HINTS : 100", UIManager.uiInstance.hintLabelShop.text);
	}
}
