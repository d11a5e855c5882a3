/*
 * Bounces a "Ball"-tagged object away on contact, with sound and a panel transition.
 */
using UnityEngine;

public class BouncyFish : MonoBehaviour {
	public UIPanel myPanel;
	
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Ball")
		{
			// Storing the normal as a Vector2 drops its z part, so the bounce stays in the x-y
			// plane.
			Vector2 normal = other.contacts[0].normal;
			audio.Play();
			// Sets the ball's speed to 4 along the reverse of the contact normal, whatever its
			// incoming speed.
			other.rigidbody.velocity = -normal * 4;
			myPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		}
	}
}
