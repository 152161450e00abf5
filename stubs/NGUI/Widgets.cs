// Replacement for the NGUI kit's widgets that the game's scripts use; nothing is drawn, the state is kept.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick ()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int depth;
	public int width;
	public int height;
	public Color color = new Color(1, 1, 1, 1);
}

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	// The value is handed to the onChange delegates when the slider starts and on each change.
	void Start() { EventDelegate.Execute(onChange, mValue); }

	public float value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange, value);
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue;

	// Turning one on turns the others of its group off.
	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			if (value && group != 0)
				foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle)))
					if (other != this && other.group == group) other.value = false;
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick ()
	{
		if (enabled) value = true;
	}
}

public class UIGrid : MonoBehaviour
{
	public List<Transform> GetChildList ()
	{
		var list = new List<Transform>();
		foreach (Transform child in transform) list.Add(child);
		return list;
	}
}

public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;

	void OnClick ()
	{
		if (enabled && target != null) target.Play(clipName);
	}
}
