/*
 * Each frame moves this object a tenth of the remaining way toward inPos while moveBool is true,
 * or toward outPos otherwise.
 */
using UnityEngine;

public class HudTopMoveOut : MonoBehaviour {
	public GameObject outPos;
	public GameObject inPos;
	
	public bool moveBool;
	
	void Update ()
	{
		if(moveBool){
			transform.position = Vector3.Lerp(transform.position,inPos.transform.position, 2f/20);
		}
		
		if(!moveBool){
			transform.position = Vector3.Lerp(transform.position, outPos.transform.position, 2f/20);
		}
	
	}
}
