/*
 * Deactivates the live object named Instructions, if one exists.
 */
using UnityEngine;

public class Instructions : MonoBehaviour {
	
	public static void HideInstructions () {
		GameObject instructions = GameObject.Find("Instructions") ;
		if (instructions) {
			instructions.active = false ;
		}
	}
}
