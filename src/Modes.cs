/*
 * Game states covering play, pause, menu and game over screens.
 */
using UnityEngine;

public enum Modes {
	PLAYMODE,
	PAUSEMODE,
	MENUMODE,
	GAMEOVER
}
