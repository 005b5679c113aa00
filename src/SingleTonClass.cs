/*
 * SaveToPlayerPrefs adds UIManager's pending amount to the caller's counter through ref. It then
 * saves the result as text under the key, shows it in the hint label, and clears the pending
 * amount.
 */
using UnityEngine;

public class SingleTonClass : MonoBehaviour {
	
	public static SingleTonClass instance;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public void SaveToPlayerPrefs(ref int value,string key)
	{
		
		value +=	UIManager.successfulItemAmount;
		
		PlayerPrefs.SetString(key,string.Empty+value);
		UIManager.uiInstance.hintLabelShop.text = "HINTS : "+PlayerPrefs.GetString(key);

		UIManager.successfulItemAmount = 0;
		print ("Hints after purchase : "+value);
	}
}
