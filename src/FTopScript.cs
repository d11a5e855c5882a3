/*
 * Holds a camera state enum, defaulting to Down, and camera position and controller fields, with
 * no methods of its own.
 */
using UnityEngine;

public class FTopScript : MonoBehaviour {
	
	public enum CameraState {Up , Down , None} ;
	
	private Camera mainCamera ;
	
	private Vector3 cameraPositionDown ;
	private Vector3 cameraPositionUp ;
	
	private Vector3 initialPostion ;
	private Vector3 targetPosition ;
	
	private CameraState cameraState = CameraState.Down;
	
	private GameUIController gameUIController ;
	private GameManager waterLudoGameManager ;
	
	
}
