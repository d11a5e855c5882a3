using UnityEngine;

/// <summary>
/// Shows the colour the creature asks for, beside it.
/// </summary>
public class ThinkingPopup : MonoBehaviour {
	
	public void Rotate () {
		transform.Rotate(0, 180, 0) ;
	}
	
	public void RemovePopup () {
		Destroy(gameObject) ;
	}
}
