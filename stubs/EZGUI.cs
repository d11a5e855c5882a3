// Stand-in for the EZ GUI plug-in: sprites, buttons, toggles, sliders, panels, fades and the
// UIManager that presses a live control when a touch begins on it.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;
}

public class PackedSprite : SpriteRoot
{
	public string playing = "";

	public void PlayAnim(int index) { playing = index.ToString(); }

	public void PlayAnim(string name) { playing = name; }

	public void StopAnim() { playing = ""; }
}

/// <summary>What a button and a toggle share: a sound and the method to invoke when pressed.</summary>
public class UIControl : SpriteRoot
{
	public AudioSource soundOnClick;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	internal virtual void Press()
	{
		if (soundOnClick) soundOnClick.Play();
		if (scriptWithMethodToInvoke) scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}

public class UIButton : UIControl
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public CONTROL_STATE controlState;

	public void SetControlState(CONTROL_STATE state) { controlState = state; }

	internal override void Press()
	{
		if (controlState != CONTROL_STATE.DISABLED) base.Press();
	}
}

public class UIStateToggleBtn : UIControl
{
	public int StateNum;

	public void SetToggleState(int state) { StateNum = state; }

	internal override void Press()
	{
		StateNum = 1 - StateNum;
		base.Press();
	}
}

public class UISlider : MonoBehaviour
{
	public float Value;
}

public class UIPanelManager
{
	public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack, IMMEDIATE, ACTIVATE, HIDE }
}

public class UIPanel : MonoBehaviour
{
	public UIPanelManager.SHOW_MODE lastMode;

	/// <summary>
	/// Transitions finish at once in this stub. Only HIDE and ACTIVATE change whether the object is
	/// active; other modes just record the mode and print it, whereas EZ GUI plays the panel's
	/// animated transition.
	/// </summary>
	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		lastMode = mode;
		if (mode == UIPanelManager.SHOW_MODE.HIDE) gameObject.active = false;
		else if (mode == UIPanelManager.SHOW_MODE.ACTIVATE) gameObject.active = true;
		Engine.Print("panel " + name + " " + mode);
	}
}

public class UIManager : MonoBehaviour
{
	public class CameraSettings
	{
		public Camera camera;
	}

	public CameraSettings[] uiCameras;
	public bool blockInput;

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Began || blockInput) continue;
			foreach (RaycastHit hit in Physics.RaycastAll(new Ray(Engine.WorldPoint(touch.position), Vector3.forward)))
			{
				UIControl control = hit.collider.GetComponent<UIControl>();
				if (control) control.Press();
			}
		}
	}
}

public static class EZAnimation
{
	public enum ANIM_MODE { To }

	public static float linear(float t) { return t; }
}

/// <summary>Blends a sprite's colour to the given one; it arrives after delay + duration.</summary>
public class FadeSprite : MonoBehaviour
{
	SpriteRoot sprite;
	Color from, to;
	System.Func<float, float> interpolator;
	float duration, delay, elapsed;

	public static FadeSprite Do(SpriteRoot sprite, EZAnimation.ANIM_MODE mode, Color color, System.Func<float, float> interpolator, float duration, float delay)
	{
		return Do(sprite, mode, color, interpolator, duration, delay, null, null);
	}

	/// <summary>
	/// started and finished are never called in this stub, while EZ GUI calls them when the fade
	/// begins and ends.
	/// </summary>
	public static FadeSprite Do(SpriteRoot sprite, EZAnimation.ANIM_MODE mode, Color color, System.Func<float, float> interpolator, float duration, float delay, System.Action started, System.Action finished)
	{
		FadeSprite earlier = sprite.GetComponent<FadeSprite>();
		if (earlier) { earlier.enabled = false; Destroy(earlier); }
		FadeSprite fade = sprite.gameObject.AddComponent<FadeSprite>();
		fade.sprite = sprite;
		fade.from = sprite.color;
		fade.to = color;
		fade.interpolator = interpolator;
		fade.duration = duration;
		fade.delay = delay;
		return fade;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
		sprite.color = Color.Lerp(from, to, interpolator(t));
		if (t < 1) return;
		enabled = false;
		Destroy(this);
	}
}
