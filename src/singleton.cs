using UnityEngine;
public class singleton : MonoBehaviour {
	public static singleton instance;
	int score;
	int bestScore;
	
	int level;
	
	// Use this for initialization
	void Start () {
		// Assigned in Start, so GetInstance returns null to any caller that runs earlier.
		instance = this;
	}
	public static singleton GetInstance(){
		return instance;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
