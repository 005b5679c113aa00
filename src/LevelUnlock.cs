/*
 * Sets a level-select button's look from saved progress each time the object is enabled. OnEnable
 * maps UIManager.currentModeName to a one-letter prefix, reads the PlayerPrefs string stored under
 * that prefix plus this GameObject's name, and splits it on '.'. A first field of "f" swaps in the
 * locked sprite and hides all four starGOB entries. A first field of "t" swaps in the unlocked
 * sprite, shows starGOB[3], and sets starGOB[0] to [2] to filled or empty star sprites from the
 * parsed count. The four mode branches run the same steps and differ only in the prefix.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows this level button as locked or unlocked for the current mode. The saved key is the mode
/// letter plus this GameObject's name, e.g. "E" + "4" gives "E4". The value looks like
/// "t.2", where the first field is the lock flag and the second is the star count.
/// </summary>
public class LevelUnlock : MonoBehaviour {
	/// <summary>
	/// Needs at least four entries. Indexes 0 to 2 get star sprites from the count, and index 3 is
	/// only shown or hidden along with the lock state.
	/// </summary>
	public GameObject[] starGOB;
	static Dictionary<string,int> levelNameGlobal;
	
	/// <summary>
	/// Runs every time the object is enabled, so showing the level list again re-reads PlayerPrefs
	/// and picks up stars saved since it was last shown. A mode name other than the four cases
	/// leaves the button untouched.
	/// </summary>
	void OnEnable () {
		string displayMode = string.Empty;
		switch (UIManager.currentModeName) {
		case "KIDDIE":
			displayMode = "K";
			// A key that was never saved reads back as an empty string. Splitting it gives r[0]
			// empty, which matches neither flag, so the button keeps whatever look it already had.
			string[] r = PlayerPrefs.GetString(displayMode+gameObject.name).Split ('.');
			
			// The two flag tests are separate ifs, and only the exact strings "f" and "t" change
			// anything; a locked button hides all four star objects, index 3 included.
			if(r[0]=="f")
			{
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselectionlocked_button";
				starGOB[0].SetActive(false);
				starGOB[1].SetActive(false);
				starGOB[2].SetActive(false);
				starGOB[3].SetActive(false);
			}
			if(r[0]=="t")
			{
				// starGOB[3] is turned on before the count is parsed, so it is already showing
				// even if parsing the count fails below.
				starGOB[3].SetActive(true);
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselection_button";
				if(r[1] != null)
				{
					// int.Parse throws a FormatException on text that is not an integer, which
					// ends the rest of OnEnable. A count outside 0 to 3 matches no case, so stars
					// 0 to 2 keep their earlier active state and sprites.
					int candyStars = int.Parse(r[1]);
					switch(candyStars)
					{
					// Filled stars go from index 0 upward. For example, a count of 2 gives
					// Candystar on slots 0 and 1 and the empty sprite on slot 2.
					case 1:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 2:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 3:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="Candystar";
						break;
					// Zero stars still shows all three slots with the empty sprite. This keeps an
					// unlocked level with no stars visibly different from a locked one, where the
					// slots are hidden.
					case 0:
						starGOB[0].SetActive (true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[1].SetActive (true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive (true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;	
					}
				}
			}
			break;
		// Runs the same steps as the KIDDIE branch with prefix E. A change to the lock or star
		// logic must be made in all four branches to keep the modes alike.
		case "EASY":
			displayMode = "E";
			string[] r1 = PlayerPrefs.GetString(displayMode+gameObject.name).Split ('.');
			
			if(r1[0]=="f")
			{
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselectionlocked_button";
				starGOB[0].SetActive(false);
				starGOB[1].SetActive(false);
				starGOB[2].SetActive(false);
				starGOB[3].SetActive(false);
			}
			if(r1[0]=="t")
			{
				starGOB[3].SetActive(true);
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselection_button";
				if(r1[1] != null)
				{
					int candyStars = int.Parse(r1[1]);
					switch(candyStars)
					{
					case 1:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 2:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 3:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="Candystar";
						break;
					case 0:
						starGOB[0].SetActive (true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[1].SetActive (true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive (true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;	
					}
				}
			}
			break;
		// Prefix N, so a button named 7 reads the key "N7".
		case "NORMAL":
			displayMode = "N";
			string[] r2 = PlayerPrefs.GetString(displayMode+gameObject.name).Split ('.');
			
			if(r2[0]=="f")
			{
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselectionlocked_button";
				starGOB[0].SetActive(false);
				starGOB[1].SetActive(false);
				starGOB[2].SetActive(false);
				starGOB[3].SetActive(false);
			}
			if(r2[0]=="t")
			{
				starGOB[3].SetActive(true);
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselection_button";
				if(r2[1] != null)
				{
					int candyStars = int.Parse(r2[1]);
					switch(candyStars)
					{
					case 1:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 2:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 3:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="Candystar";
						break;
					case 0:
						starGOB[0].SetActive (true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[1].SetActive (true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive (true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;	
					}
				}
			}

			break;
		// Prefix H, with the same steps again.
		case "HARD":
			displayMode = "H";
			string[] r3 = PlayerPrefs.GetString(displayMode+gameObject.name).Split ('.');
			
			if(r3[0]=="f")
			{
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselectionlocked_button";
				starGOB[0].SetActive(false);
				starGOB[1].SetActive(false);
				starGOB[2].SetActive(false);
				starGOB[3].SetActive(false);
			}
			if(r3[0]=="t")
			{
				starGOB[3].SetActive(true);
				gameObject.GetComponentInChildren<UISprite>().spriteName="levelselection_button";
				if(r3[1] != null)
				{
					int candyStars = int.Parse(r3[1]);
					switch(candyStars)
					{
					case 1:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 2:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;
					case 3:
						starGOB[0].SetActive(true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[1].SetActive(true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="Candystar";
						starGOB[2].SetActive(true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="Candystar";
						break;
					case 0:
						starGOB[0].SetActive (true);
						starGOB[0].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[1].SetActive (true);
						starGOB[1].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						starGOB[2].SetActive (true);
						starGOB[2].GetComponentInChildren<UISprite>().spriteName="CnadyStatEmpty";
						break;	
					}
				}
			}
			break;
		}
	}
}
