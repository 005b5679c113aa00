/*
 * Moves and rocks one tile according to flags set on it. moveBool lerps toward fallToPos with t
 * above 1, which Vector3.Lerp clamps, so the tile snaps there. moveCenter covers 60% of the
 * remaining distance each frame and holds the rotation saved in Start. tiltBool runs a single
 * left, right and centre rock in steps of about 0.1 seconds.
 */
using UnityEngine;

public class TileScript : MonoBehaviour
{
	public Vector3 fallToPos;
	public bool moveBool;
	public bool moveCenter;
	
	public bool tiltBool;
	private Quaternion currentRotation;
	private float milli;
	private float sec;	
	private Quaternion left;
	private Quaternion right;
	private Quaternion center;
	
	public string specialTileOrNot;

	void Start(){
		currentRotation = gameObject.transform.rotation;
	}
	
	void Update ()
	{
		if(moveBool){
			transform.position = Vector3.Lerp(transform.position,fallToPos, 5.02f);
		}
		
		if(moveCenter){
			transform.position = Vector3.Lerp(transform.position,fallToPos, 0.6f);
			transform.rotation = currentRotation;
		}
		
		if(tiltBool){
				
			if(milli<0.1f){
				milli +=Time.deltaTime;
			}else{
				milli = 0;
				
				sec++;
				if(sec == 1){
						left = Quaternion.Euler(0,358,-10);
				}
			
				if(sec == 2){
					right = Quaternion.Euler(0,358,10);
				}
			
				if(sec == 3){
					center = Quaternion.Euler(0,358,0);
				}
			
				// On the fourth step the rock ends and tiltBool clears itself; with sec back at 0,
				// none of the slerps below run.
				if(sec == 4){
					sec = 0;
					milli = 0;
					tiltBool = false;	
					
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
			}
		}
	}
	
}
