/*
 * Stores two color sequences as names. Each setter replaces its array with a new three-element
 * array holding the given colors in order.
 */
using UnityEngine;

public class FoodGenerationSequence : MonoBehaviour {
	
		
	public string[] alienCarvingFoodColors ;
	public string[] foodGeneratorFoodColors ;
	
	public void SetAlienCarvingColorSequence (string first , string second , string third) {
		
		alienCarvingFoodColors = new string[3] ;
		
		alienCarvingFoodColors[0] = first ;
		alienCarvingFoodColors[1] = second ;
		alienCarvingFoodColors[2] = third ;
		
	}
	
	public void SetFoodGeneratorColorSequence (string first , string second , string third) {
		
		foodGeneratorFoodColors = new string[3] ;
		
		foodGeneratorFoodColors[0] = first ;
		foodGeneratorFoodColors[1] = second ;
		foodGeneratorFoodColors[2] = third ;
		
	}
	
	
}
