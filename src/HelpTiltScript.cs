/*
 * While tiltBool is set, rocks this object left, right and back to centre in steps of about 0.2
 * seconds, and, if swapbool is set, moves the child UISprite to the next name in nextTileNames
 * every tenth step.
 */
using UnityEngine;
using System;

public class HelpTiltScript : MonoBehaviour
{
	public bool tiltBool = false;
	private float milli;
	private float sec;
	private float sec2;
	private Quaternion left;
	private Quaternion right;
	private Quaternion center;
	public string tileName = "emptystar";
	private string initTileName = String.Empty;
	public  bool swapbool = true;

	public string[] nextTileNames;
	private int indexForShiftTiles = 0;
	
	void Start ()
	{
		initTileName = gameObject.GetComponentInChildren<UISprite>().spriteName;
	}
	
	void Update ()
	{
		if(tiltBool){
				
			// sec picks the rock phase, and sec2 counts steps toward the next sprite swap.
			if(milli<0.2f){
				milli +=Time.deltaTime;
			}else{
				milli = 0;
				
				sec++;
				sec2++;
				if(sec == 1){
						left = Quaternion.Euler(0,358,-10);
				}
			
				if(sec == 2){
					right = Quaternion.Euler(0,358,10);
				}
			
				if(sec == 3){
					center = Quaternion.Euler(0,358,0);
				}
			}
		
			if(sec == 1){
				transform.rotation = Quaternion.Slerp(transform.rotation, left, 0.5f);
			}
			
			if(sec == 2){
				transform.rotation = Quaternion.Slerp(transform.rotation, right, 0.5f);
			}
			
			if(sec == 3){
				transform.rotation = Quaternion.Slerp(transform.rotation, center, 0.5f);
				// Because sec resets here, centre is applied for this one frame only, and no
				// rotation runs until the next step.
				sec = 0;
			}
			if(sec2 >= 10 && swapbool)
			{
				sec2 = 0;
				if(indexForShiftTiles < nextTileNames.Length)
				{
					gameObject.GetComponentInChildren<UISprite>().spriteName = nextTileNames[indexForShiftTiles];
					indexForShiftTiles++;
				}
				else
				{
					indexForShiftTiles = 0;
				}
			}
		}
		
	}
}
