using UnityEngine;

/// <summary>
/// The popup of a won level: stars, time and score, and the progress saved.
/// </summary>
public class NextLevelPopup : MonoBehaviour {
	
	public TextMesh starsText ;
	public TextMesh timeText ;
	public TextMesh scoreText ;
	
	public void DisplayScore () {
		
		int levelIndex = Application.loadedLevel - 1 ;
		
		starsText.text = StarPointsScript.starsCollected.ToString() + " / 4" ;
		timeText.text = Game.timePassed.ToString() ;
		scoreText.text = Game.score.ToString() ;
		
		if (Game.score > Game.highScores[levelIndex]) {
			Game.highScores[levelIndex] = Game.score ;
		}
		
		Game.SaveGameSettings() ;
	}
}
