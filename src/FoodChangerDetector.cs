using UnityEngine;

public class FoodChangerDetector : MonoBehaviour {
	
	public FoodChangerScript myFoodChangerScript ;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// On overlap, the other detector's changer takes this one as its neighbour; both detectors do
	/// this, so the link is mutual.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.name == "FoodChangerDetector") {
			// being recognized as opponent's collider
			other.transform.parent.GetComponent<FoodChangerScript>().neighbourFoodChanger = myFoodChangerScript ;
		}
	}
	
}
