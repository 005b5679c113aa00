using UnityEngine;

/// <summary>
/// Base of the touch scripts. Each frame, for each touch i, currTouch is set to i and the object is
/// sent the message for that touch's phase.
/// </summary>
public class TouchLogic : MonoBehaviour {
	public int currTouch = 0;
	
	void Update () {
		for(int i = 0; i < Input.touchCount; i++)
		{
			currTouch = i;
			switch(Input.GetTouch(i).phase)
			{
			case TouchPhase.Began:
				SendMessage("OnTouchBegan");
				break;
			case TouchPhase.Ended:
				SendMessage("OnTouchEnded");
				break;
			case TouchPhase.Moved:
				SendMessage("OnTouchMovedAnyWhere");
				break;
			case TouchPhase.Stationary:
				SendMessage("OnTouchStayedAnyWhere");
				break;
			}
		}
	}
}
