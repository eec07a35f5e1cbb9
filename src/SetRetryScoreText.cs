/*
 * Fills the current and best score texts whenever the object is enabled, truncating the score to
 * whole seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetRetryScoreText : MonoBehaviour {
	
	private Text scoreText;
	public Text bestScoreText;

	void OnEnable () {
		scoreText = GetComponent<Text> ();

		scoreText.text = "Score: " + (int)ScoreManagerScript.score;
		bestScoreText.text = "Best Score: " + DataManagerScript.GetScore ();
	}

}
