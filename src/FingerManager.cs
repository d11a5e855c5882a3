using UnityEngine;
using System.Collections;

/// <summary>
/// One touch from Began to Ended, with the colliders its ray hit at touch-down.
/// </summary>
public class Finger
{
	public Touch touch;
	public bool moved;
	public ArrayList colliders= new ArrayList();
}

public class FingerManager : MonoBehaviour {	
	public ArrayList fingers = new ArrayList();
	
	void Update(){
		foreach(Touch touch in Input.touches){
			
			// Handle new touches.
			if(touch.phase == TouchPhase.Began){
				// Prepare the Finger for this touch.
				Finger fing = new Finger();
				// Touch is a struct, so this is a snapshot; later phases match it only by
				// fingerId.
				fing.touch = touch;
				// Find all colliders touched by the ray
				
				Ray ray = Camera.main.ScreenPointToRay( touch.position );
				// Every collider along the ray gets OnMouseDown, not only the nearest.
				RaycastHit[] hits = Physics.RaycastAll( ray );
				foreach(RaycastHit h in hits) {
					fing.colliders.Add(h.collider);
					GameObject g = h.collider.gameObject;					
					// DontRequireReceiver lets objects without the handler ignore the message.
					g.SendMessage("OnMouseDown", touch, SendMessageOptions.DontRequireReceiver);
				}
				
				fingers.Add(fing);
				
				// Handle finger movements.
			}else if(touch.phase == TouchPhase.Moved){
				// Find the specific finger.
				for(int f = 0; f < fingers.Count; f++) {
					Finger fing = (Finger)fingers[f];
					if(fing.touch.fingerId == touch.fingerId){
						fing.moved = true;
						// Drag goes to the colliders hit at touch-down, even after the finger
						// leaves them.
						foreach(Collider col in fing.colliders){
							// A destroyed collider compares equal to null and is skipped.
							if(col == null)
								continue;									
							GameObject g = col.gameObject;							
							g.SendMessage("OnMouseDrag", touch, SendMessageOptions.DontRequireReceiver);
						}
					}
					
				}
				
				// Handle finger lift and cancellation.
			}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				Ray ray = Camera.main.ScreenPointToRay( touch.position );
				RaycastHit[] hits = Physics.RaycastAll( ray );
				for(int f = 0; f < fingers.Count; f++) {
					Finger fing = (Finger)fingers[f];
					if(fing.touch.fingerId == touch.fingerId){
						
						foreach(Collider col in fing.colliders){
							if(col == null)
								continue;
							
							// If finger is still over the collider, trigger OnMouseUp
							bool up = true;
							// OnMouseUp only if the finger is still over this collider, otherwise
							// FingerCancel.
							foreach(RaycastHit h in hits) {
								if(h.collider == col){
									up = false;
									GameObject g = col.gameObject;
									g.SendMessage("OnMouseUp", touch, SendMessageOptions.DontRequireReceiver);
								}
							}
							
							// If finger is not over the collider anymore, trigger FingerCancel
							if(up) {
								GameObject g = col.gameObject;
								g.SendMessage("FingerCancel", touch, SendMessageOptions.DontRequireReceiver);
							}
						}
						
						// Removing finger info.
						fingers[f] = fingers[fingers.Count-1];
						fingers.RemoveAt(fingers.Count-1);
						f--;
					}
					
				}
			}
		}
	}
}
