/*
 * Drives an orthographic camera from touch and button input. The touch callbacks send every moved
 * or stationary touch into Zoom, which stores per-finger positions in fields. On a second-finger
 * call, Zoom turns the change in finger spacing into a change of orthographicSize, held between
 * 3.5 and 6.5. zoomPlus and zoomMinus step the size by 0.05, and zoomMinus also pulls the camera
 * back inside bounds that narrow as the view widens.
 */
using UnityEngine;

public class PinchZoom : TouchLogic {
	private Vector2 currTouch1 = Vector2.zero;
	private Vector2 lastTouch1 = Vector2.zero;
	private Vector2 currTouch2 = Vector2.zero;
	private Vector2 lastTouch2 = Vector2.zero;
	public float currDist;
	public float lastDist;
	public float zoomSpeed = 0.2f;
	public float zoomFactor;
	public float zoomButton=.75f;
	public float maxInZ;
	public float maxOutZ;
	private float touchX1;
	private float touchY1;
	private float diff;
	public float maxInX;
	public float maxInY;
	public float maxOutX;
	public float maxOutY;
	public Vector3 leftV3;
	public Vector3 rightV3;
	public Vector3 frontV3;
	public Vector3 backV3;
	public Vector3 commonV3;

	public bool singleTouchEnabled;

	void OnTouchMovedAnyWhere() {
		Zoom ();
	}

	void OnTouchStayedAnyWhere() {
		Zoom ();
	}
	
	void Zoom () {
		
		
		// currTouch, inherited from TouchLogic, picks which slot to refresh. Each call updates one
		// finger's pair, and the other finger's pair keeps its value from an earlier call.
		// Position minus deltaPosition gives the finger's position on the previous frame.
		switch (currTouch) {
		case 0:
			currTouch1 = Input.GetTouch(0).position;
			lastTouch1 = currTouch1 - Input.GetTouch(0).deltaPosition;
			break;
			
		case 1:
			currTouch2 = Input.GetTouch(1).position;
			lastTouch2 = currTouch2 - Input.GetTouch(1).deltaPosition;
			break;
		}
		
		if (currTouch >= 1) {
			
			singleTouchEnabled=false;
			
			currDist = Vector2.Distance(currTouch1, currTouch2);
			lastDist = Vector2.Distance(lastTouch1, lastTouch2);
			// The change in spacing is clamped to ±0.1 and then scaled by zoomSpeed. With 0.2,
			// spreading the fingers from 100 to 105 pixels gives 5, which is clamped to 0.1, so
			// the size drops by 0.02 and the view zooms in.
			zoomFactor = Mathf.Clamp(currDist - lastDist, -0.1f, 0.1f);
			
			
			// Pinching inward snaps the camera back to GamePlay.cameraInitPos whenever its x
			// differs, so a zoom-out starts again from that position.
			if (zoomFactor < 0) {
				if(GetComponent<GamePlay>().cameraInitPos.x!=Camera.mainCamera.transform.position.x)
				{
					Camera.mainCamera.transform.position = GetComponent<GamePlay>().cameraInitPos;
				}
				
			}
			
			Camera.mainCamera.orthographicSize -= zoomFactor * zoomSpeed;

			// The size is clamped after it changes, so it is back within 3.5 to 6.5 before the
			// call returns.
			if(Camera.mainCamera.orthographicSize>=6.5f)
			{

				Camera.mainCamera.orthographicSize = 6.5f;
			}
			
			if(Camera.mainCamera.orthographicSize<=3.5f)
			{
				Camera.mainCamera.orthographicSize = 3.5f;
			}
		}

		else if(currTouch==0){
			print("Single Touch currTouch:"+currTouch);
			singleTouchEnabled = true;

		}
		else {
			
			currDist = 0;
			lastDist = 0;
		}
		
		
	}

	public void zoomPlus()
	{
		Debug.Log ("Size Before : "+Camera.mainCamera.orthographicSize);
		// Each press shrinks the size by 0.05 with a floor of 3.5. No upper check is needed
		// because the size only goes down here.
		Camera.mainCamera.orthographicSize-=0.05f;
		Debug.Log ("Size After : "+Camera.mainCamera.orthographicSize);
	
		if(Camera.mainCamera.orthographicSize<=3.5f)
		{
			Camera.mainCamera.orthographicSize = 3.5f;
		}
	}
	/// <summary>
	/// Zoom out by one step, then pull the camera toward x=7, y=-8. The allowed offset shrinks as
	/// the view widens. At size 5.5, horizVal and vertVal are 1, so x stays within [6, 8] and y
	/// within [-9, -7]. At 6.5 the camera is pinned to (7, -8).
	/// </summary>
	public void zoomMinus()
	{
		Camera.mainCamera.orthographicSize+=0.05f;

		// zoomValue uses the clamped size, so the offsets below stay between 0 and 3 even if the
		// raw size is above 6.5. At 3.5 the offset is 3, which lets x range from 4 to 10 and y
		// from -11 to -5.
		float zoomValue = Mathf.Clamp(Camera.mainCamera.orthographicSize, 3.5f, 6.5f);
		float horizVal = 6.5f-zoomValue;
		float vertVal = 6.5f-zoomValue;
		float xVal=Camera.mainCamera.transform.position.x;
		float yVal=Camera.mainCamera.transform.position.y;
		
		if(Camera.mainCamera.transform.position.x <= GetComponent<GamePlay>().cameraInitPos.x)
		{
			if(Camera.mainCamera.transform.position.x <= (7-horizVal))
			{
				xVal = 7-horizVal;
			}
			else
			{
				xVal =Camera.mainCamera.transform.position.x;
			}	
			
			Camera.mainCamera.transform.position = new Vector3(xVal,Camera.mainCamera.transform.position.y,Camera.mainCamera.transform.position.z);
			Debug.Log("left xVal:"+xVal);
		}
		
		if(Camera.mainCamera.transform.position.x >= GetComponent<GamePlay>().cameraInitPos.x)
		{
			if(Camera.mainCamera.transform.position.x >= (7+horizVal))
			{
				xVal = 7+horizVal;
			}
			else
			{
				xVal =Camera.mainCamera.transform.position.x;
			}	
			
			Camera.mainCamera.transform.position = new Vector3(xVal,Camera.mainCamera.transform.position.y,Camera.mainCamera.transform.position.z);
			Debug.Log("right xVal:"+xVal);
		}
		
		
		
		if(Camera.mainCamera.transform.position.y <= GetComponent<GamePlay>().cameraInitPos.y)
		{
			if(Camera.mainCamera.transform.position.y <= (-8-vertVal))
			{
				yVal = -8-vertVal;
			}
			else
			{
				yVal =Camera.mainCamera.transform.position.y;
			}	
			
			
			Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x,yVal,Camera.mainCamera.transform.position.z);
			Debug.Log("down yVal:"+yVal);
		}		
		
		if(Camera.mainCamera.transform.position.y >= GetComponent<GamePlay>().cameraInitPos.y)
		{
			if(Camera.mainCamera.transform.position.y >= (-8+vertVal))
			{
				yVal = -8+vertVal;
			}
			else
			{
				yVal =Camera.mainCamera.transform.position.y;
			}	
			
			
			Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x,yVal,Camera.mainCamera.transform.position.z);
			Debug.Log("down yVal:"+yVal);
		}

		if(Camera.mainCamera.orthographicSize>=6.5f)
		{

			Camera.mainCamera.orthographicSize = 6.5f;
		}	
	}
}
