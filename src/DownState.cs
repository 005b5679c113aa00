/*
 * Forwards this UI object's press, release and click to the shared UIManager, passing its name and
 * itself, and holds UIManager.uiClicked true from a press until the release or click.
 */
using UnityEngine;

public class DownState : MonoBehaviour 
{
	void OnPress (bool isPressed)
	{
		if(isPressed)
		{
			UIManager.uiInstance.currentPressedButton = gameObject.name;
			Debug.Log("current pressed button : " + gameObject.name);
            UIManager.uiInstance.anyUIButtonPress(gameObject.name, gameObject);
			UIManager.uiInstance.uiClicked = true;
		}
		else
		{
			UIManager.uiInstance.anyUIButtonRelease(gameObject.name, gameObject);			
			UIManager.uiInstance.uiClicked = false;
			
		}
	}
	void OnClick()
	{
		Debug.Log("current pressed button : " + gameObject.name);
		UIManager.uiInstance.uiClicked = false;		
		UIManager.uiInstance.anyUIButtonClick(gameObject.name, gameObject);
	}
}
