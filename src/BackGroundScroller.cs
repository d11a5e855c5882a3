/*
 * Scrolls a background texture sideways over time. A click fades the screen and then loads level
 * 1.
 */
using UnityEngine;

public class BackGroundScroller : MonoBehaviour {
	
	public UIPanel fader;
	public float scrollSpeed = 0.1f;

	void Update ()
	{
	if (renderer.material.shader.isSupported) {
		// When the shader is supported, this enables depth-texture rendering on the main camera
		// every frame.
		Camera.main.depthTextureMode |= DepthTextureMode.Depth;
			}
		// The offset comes straight from total elapsed time, so the scroll speed stays steady
		// whatever the frame rate.
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
	}
	
	public void OnMouseDown ()
	{
		fader.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		// The 0.5-second delay gives the fade time to play before the level changes.
		Invoke("LoadLevel",0.5f);
	}
	
	void LoadLevel ()
	{
		Game.LoadLevel(1);
	}
}
