/*
 * Initializes Unity Ads if the platform supports it; each UI gameover event then shows an ad when
 * the saved game-over count divides by ShowADafterGameover.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADs : MonoBehaviour {

	[SerializeField] string GameID;
	[SerializeField] int ShowADafterGameover = 3;
	[SerializeField] UIManager UI;
	int gameovercount; 
	void Awake () {
		
		if(Advertisement.isSupported){
			Advertisement.Initialize(GameID,false);
		}else{
			Debug.Log("Platform not supported");
		}
	}
	void Start(){
		UI.gameover += show;
	}
	void show(){
		gameovercount = PlayerPrefs.GetInt("GameOverCount");
		// With 3, counts 3 and 6 show ads and 4 does not; an unset key reads as 0, which also
		// shows one.
		if(gameovercount % ShowADafterGameover == 0){
			showAd();
		}
	}
	void showAd(){
		Debug.Log("*****ADSSSS****");

		
		ShowOptions options = new ShowOptions();
		options.resultCallback = result =>
        {
		   Debug.Log(result.ToString());
        };
		
		Advertisement.Show(null,options);
	}
}
