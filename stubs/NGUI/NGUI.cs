// Stand-in for NGUI, the user interface kit: a small working replacement of the widgets, buttons,
// event delegates, grid, anchor and tweens that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	/// <summary>The button whose onClick runs.</summary>
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate> ();
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate> ();
}

[Serializable]
public class EventDelegate
{
	public delegate void Callback ();

	Callback callback;

	public EventDelegate (Callback call) { callback = call; }

	/// <summary>A method by name, as the inspector sets it: private methods too.</summary>
	public EventDelegate (MonoBehaviour target, string methodName)
	{
		callback = (Callback)Delegate.CreateDelegate (typeof(Callback), target, methodName);
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (var d in list.ToList ())
			d.callback ();
	}
}

/// <summary>Lays its children out in a row, in the order of their names.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition ()
	{
		int i = 0;
		foreach (var child in transform.OrderBy (c => c.name, StringComparer.Ordinal))
			child.localPosition = new Vector3 (cellWidth * i++, 0, 0);
	}
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

/// <summary>Moves its value from `from` to `to` over duration seconds once played.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public Vector3 from, to;
	float factor;
	bool playing;

	public void ResetToBeginning ()
	{
		factor = 0;
		playing = false;
	}

	public void PlayForward () { playing = true; }

	void Update ()
	{
		if (!playing)
			return;
		factor = Math.Min (1f, factor + Time.deltaTime / duration);
		Apply (Vector3.Lerp (from, to, factor));
		playing = factor < 1f;
	}

	protected abstract void Apply (Vector3 value);
}

public class TweenScale : UITweener
{
	protected override void Apply (Vector3 value) { transform.localScale = value; }
}

public class TweenPosition : UITweener
{
	protected override void Apply (Vector3 value) { transform.localPosition = value; }
}

public class TweenRotation : UITweener
{
	protected override void Apply (Vector3 value) { transform.localRotation = Quaternion.Euler (value.x, value.y, value.z); }
}

/// <summary>Sends a tap to the object under the finger, only through a collider that is enabled.</summary>
public static class UICamera
{
	public static bool Tap (GameObject target)
	{
		var collider = target ? target.GetComponent<BoxCollider> () : null;
		if (collider == null || !collider.enabled)
			return false;
		var trigger = target.GetComponent<UIEventTrigger> ();
		if (trigger != null)
			EventDelegate.Execute (trigger.onClick);
		UIButton.current = target.GetComponent<UIButton> ();
		if (UIButton.current != null)
			EventDelegate.Execute (UIButton.current.onClick);
		UIButton.current = null;
		return true;
	}
}
