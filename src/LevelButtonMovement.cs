/*
 * Hides a button's five StarsCollected children, or, after delay seconds, punches its scale using
 * iTween.
 */
using UnityEngine;

public class LevelButtonMovement : MonoBehaviour {
	
	public float delay ;
	
	public void HideLevelsStars () {
		for (int i = 0; i <= 4; i++) {
			transform.FindChild("StarsCollected " + i).gameObject.active = false ;
		}
	}
	
	public void PopButton () {
		Invoke("Pop", delay) ;
	}
	
	void Pop () {
		iTween.PunchScale(gameObject, new Vector3(0.3f, 0.3f, 0), 0.5f) ;
	}
}
