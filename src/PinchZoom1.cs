/*
 * Moves the camera with touches. One finger pans it inside a min/max box in x and y, and two
 * fingers move it along its forward axis between maxOutZ and maxInZ. Zoom keeps per-finger
 * positions and the pan offsets xBase and yBase in fields from one call to the next.
 */
using UnityEngine;

public class PinchZoom1 : TouchLogic {
	private Vector2 currTouch1 = Vector2.zero;
	private Vector2 lastTouch1 = Vector2.zero;
	private Vector2 currTouch2 = Vector2.zero;
	private Vector2 lastTouch2 = Vector2.zero;
	public float currDist;
	public float lastDist;
	public float zoomSpeed = 0.2f;
	public float zoomFactor;
	public float maxInZ;
	public float maxOutZ;
	public float maxX;
	public float maxY;
	public float minX;
	public float minY;
	public GameObject plane;
	public GameObject cube;
	private float xBase;
	private float yBase;


	void Start()
	{
		Debug.Log("yes");
	}

	void OnTouchBegan() {
		Debug.Log("touch began");
	}
	void OnTouchEnded() {
		Debug.Log("touch ended");
		// With both distances at zero, zoomFactor stays 0 until a new pinch sets them again, so
		// movement along z stops after release.
		currDist = 0;
		lastDist = 0;
	}
	void OnTouchMovedAnyWhere() {
		Zoom ();
	}

	void OnTouchStayedAnyWhere() {
		Zoom ();
	}
	
	void Zoom () {
		
		
		// Uses the same slot scheme as PinchZoom: each call refreshes one finger's current
		// position and its previous-frame position.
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
			currDist = Vector2.Distance(currTouch1, currTouch2);
			lastDist = Vector2.Distance(lastTouch1, lastTouch2);
		}
		
		else if(currTouch==0){
			// The drag delta is scaled by zoomSpeed and Time.deltaTime, and the offsets are
			// clamped so that the negated offset stays inside the min/max box.
			xBase += Input.GetTouch(0).deltaPosition.x * zoomSpeed * Time.deltaTime;
			yBase += Input.GetTouch(0).deltaPosition.y * zoomSpeed * Time.deltaTime;
			// The clamp needs minX ≤ maxX. With minX -2 and maxX 5, xBase stays in [-5, 2], and
			// the camera x, which is its negation, stays in [-2, 5].
			xBase = Mathf.Clamp(xBase, -maxX, -minX); 
			yBase = Mathf.Clamp(yBase, -maxY, -minY); 
			
			if(Camera.mainCamera.transform.position.x <= maxX
			   && Camera.mainCamera.transform.position.x >= minX
			   && Camera.mainCamera.transform.position.y <= maxY
			   && Camera.mainCamera.transform.position.y >= minY)
			{
				Camera.mainCamera.transform.position = new Vector3(-xBase, -yBase, Camera.mainCamera.transform.position.z);
			}
			else
			{
				// Once the camera is outside the min/max box, it is clamped to the edge of the axis
				// it crossed. The other axis takes the negated offset.
				if(Camera.mainCamera.transform.position.x > maxX)
				{
					Camera.mainCamera.transform.position = new Vector3(maxX, -yBase, Camera.mainCamera.transform.position.z);
				}
				
				if(Camera.mainCamera.transform.position.x < minX)
				{
					Camera.mainCamera.transform.position = new Vector3(minX, -yBase, Camera.mainCamera.transform.position.z); 
				}
				
				if(Camera.mainCamera.transform.position.y > maxY)
				{
					Camera.mainCamera.transform.position = new Vector3(-xBase, maxY, Camera.mainCamera.transform.position.z);
				}
				
				if(Camera.mainCamera.transform.position.y < minY)
				{
					Camera.mainCamera.transform.position = new Vector3(-xBase, minY, Camera.mainCamera.transform.position.z);
				}
			}
		}
		else {
			
			currDist = 0;
			lastDist = 0;
		}
		
		// With zoomSpeed 0.2 and a 0.02 s frame, the largest factor of 2 moves the camera 0.008
		// units along its own forward axis per call. A positive factor, from spreading fingers,
		// moves it forward.
		zoomFactor = Mathf.Clamp(currDist - lastDist, -2, 2);
		
		// The range test runs before the move. A move can therefore carry z past a limit, and the
		// next call sets z back to that limit.
		if(Camera.mainCamera.transform.position.z <= maxInZ
		   && Camera.mainCamera.transform.position.z >= maxOutZ)
		{
			Camera.mainCamera.transform.Translate(Vector3.forward * zoomFactor * zoomSpeed * Time.deltaTime);
		}
		else
		{
			if(Camera.mainCamera.transform.position.z > maxInZ)
			{
				Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x, 
				                                                   Camera.mainCamera.transform.position.y, maxInZ);
			}
			
			if(Camera.mainCamera.transform.position.z < maxOutZ)
			{
				Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x, 
				                                                   Camera.mainCamera.transform.position.y, maxOutZ);
			}
		}
	}
}
