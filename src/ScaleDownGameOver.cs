/*
 * While scaleDownBool is set, Update shrinks the object by 0.2 per axis each frame until its x
 * scale drops below scaleDownX. setBackToInitScale restores the scale captured in Start.
 */
using UnityEngine;

public class ScaleDownGameOver : MonoBehaviour {

	public bool scaleDownBool;
	public static ScaleDownGameOver scaleIns;
	public float scaleDownX=3.903766f;
	Vector3 initialScale;
	
	// Use this for initialization
	void Start () {
	
		scaleIns = this;
		initialScale = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

		if(scaleDownBool)
		{
			if(scaleDownX>transform.localScale.x)
			{
				
			}
			else
			{
				transform.localScale -= new Vector3(0.1f,0.1f,0.1f)*2;
			}
		}
	}

	public void setBackToInitScale()
	{
		transform.localScale = initialScale;
	}
}
