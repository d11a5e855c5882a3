/*
 * Holds only one static flag, isStarting, which starts false.
 */
using UnityEngine;

public class MibeNexLoadingScript : MonoBehaviour {
	
	public static bool isStarting = false ;
}
