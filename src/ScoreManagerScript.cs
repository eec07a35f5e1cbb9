/*
 * Counts seconds survived as the score, shows it as a whole number and reports time achievements
 * to the social platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerScript : MonoBehaviour {

	/// <summary>
	/// Static so other scripts, such as the retry screen, can read it; Start resets it because a
	/// static keeps its value across scene loads.
	/// </summary>
	public static float score = 0;
	public Text scoreText;

	// Use this for initialization
	void Start () {
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		score += Time.deltaTime;

		scoreText.text = string.Empty + (int)score;

		//Report Achievements
		if((int)score >= 720){
			Social.ReportProgress (DataManagerScript.ach_720seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}else if((int)score >= 600){
			Social.ReportProgress (DataManagerScript.ach_600seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}else if((int)score >= 480){
			Social.ReportProgress (DataManagerScript.ach_480seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}else if((int)score >= 360){
			Social.ReportProgress (DataManagerScript.ach_360seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}else if((int)score >= 240){
			Social.ReportProgress (DataManagerScript.ach_240seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}else if((int)score >= 120){
			Social.ReportProgress (DataManagerScript.ach_120seconds, 100.0f, (bool success) => {
				if (success) {
				}
			});
		}
	}
}
