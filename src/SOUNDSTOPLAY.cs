/*
 * Click sounds for buttons, tiles and fire, with NONE as the last value.
 */
using UnityEngine;
public enum SOUNDSTOPLAY{
	BUTTONCLICK,
	TILECLICK,
	FIRECLICK,
	NONE
}
