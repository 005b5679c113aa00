// Stand-in for the NGUI widgets (not NGUI's code): only what the game's scripts call. Nothing is
// drawn; the host's click command sends OnPress and OnClick as NGUI does.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	float fill = 1f;

	/// <summary>Starts at 1 and is kept within 0..1.</summary>
	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp(value, 0, 1); }
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	/// <summary>Finds or adds the listener on go.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
