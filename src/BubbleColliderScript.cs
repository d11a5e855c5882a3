/*
 * Forwards a press on this collider to the linked bubble's OnBubbleClicked; the Touch overload
 * ignores its argument.
 */
using UnityEngine;

public class BubbleColliderScript : MonoBehaviour {
	 
	public BubbleScript		 	bubble;
	  
	void OnMouseDown(){
		OnMouseDown(new Touch());
 	}
	
	void OnMouseDown(Touch evt){
		bubble.OnBubbleClicked();
	}
}
