using UnityEngine;

public class AnimationTrigger : MonoBehaviour
{
	[SerializeField]
	private GameObject gameobject;
	
	[SerializeField]
	private string methodName;
	
	//delegate and event for the UI
	public delegate void TriggerDelegate();
	public event TriggerDelegate Triggered;
	
	
	/// <summary>
	/// Trigger
	/// </summary>
	public void Trigger()
	{
		// The message goes to the target first, then Triggered fires, but only if something is
		// subscribed.
		gameobject.SendMessage(methodName);		
		
		if(Triggered != null)
		{
			Triggered();
		}
	}
}
