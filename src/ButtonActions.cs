/*
 * Public handlers for UI buttons that load scenes, quit the app, pass upgrade purchases to
 * DataManagerScript's static methods and open the platform's achievement and leaderboard screens.
 */
using UnityEngine;

public class ButtonActions : MonoBehaviour {

	GameObject ninja;
	Animator anim;

	// Use this for initialization
	void Start () {
		ninja = GameObject.Find ("Ninja");
		// anim stays unset when the scene has no object named Ninja, so StartGame needs one
		// present.
		if (ninja != null) {
			anim = ninja.GetComponent<Animator>();
		}
	}

	public void StartGame() {
		anim.SetTrigger ("Start");
	}

	public void CloseApp() {
		Application.Quit ();
	}

	public void BackToMenu() {
		Application.LoadLevel ("MainMenu");
	}

	public void LoadLevel (int level) {
		Application.LoadLevel (level);
	}

	public void IncreaseHealthLevel() {
		DataManagerScript.IncreaseHealthLevel ();
	}

	/// <summary>
	/// Buys a coins-per-tick level, while IncreaseCoinProduction below buys a coin-rate level,
	/// which shortens the wait between payouts.
	/// </summary>
	public void IncreaseAmountOfCoinsPerSecond() {
		DataManagerScript.IncreaseCoinsPerTickLevel ();
	}

	public void IncreaseCoinProduction() {
		DataManagerScript.IncreaseCoinsRateLevel ();
	}

	public void ShowAchievements() {
		Social.ShowAchievementsUI ();
	}

	public void ShowLeaderboards() {
		Social.ShowLeaderboardUI ();
	}

}
