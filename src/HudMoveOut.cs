/*
 * playAnim plays this object's hudBtmleft animation when moveBottom is true, and hudBtmright when
 * it is false.
 */
using UnityEngine;

public class HudMoveOut : MonoBehaviour
{
	public GameObject outPos;
	public GameObject inPos;
	
	public bool moveBool;
	public bool moveBottom;
	
	
	
	public void playAnim()
	{
		if(moveBottom){
			gameObject.GetComponent<Animation>().Play("hudBtmleft");
		}
		if(!moveBottom){
			gameObject.GetComponent<Animation>().Play("hudBtmright");
		}
	}
}
