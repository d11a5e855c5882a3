/*
 * Component with an empty Start, so attaching it adds no behaviour.
 */
using UnityEngine;

public class WLTime : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
	}
}
