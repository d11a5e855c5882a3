/*
 * Makes an eye sprite blink: the first blink comes after 1 second, and each blink schedules the
 * next one at a random delay.
 */
using UnityEngine;

public class AlienEyeScript : MonoBehaviour {

	public PackedSprite eye;
	
	void Start ()
	{
		Invoke("BlinkEyes",1.00f);
	}
	
	void BlinkEyes ()
	{
		eye.PlayAnim(0);
		// A new delay between 1.5 and 4 seconds is drawn every time, so the blinks never fall into
		// a regular rhythm.
		float normalBlinkDelay = Random.Range(1.5f,4.0f);
		Invoke("BlinkEyes",normalBlinkDelay);
	}
}
