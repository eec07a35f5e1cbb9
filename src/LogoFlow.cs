/*
 * Shows the logo for logoTime seconds with the canvas hidden, then shows the canvas, signs in
 * through Google Play Games and loads scene index 1 whether or not sign-in succeeds.
 */
using UnityEngine;
using GooglePlayGames;

public class LogoFlow : MonoBehaviour {

	public GameObject canvas;

	public float logoTime = 3f;
	public float loadingScreenTime = 3f;

	void Awake () {
		canvas.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate ();
		Invoke ("LoadingScreen", logoTime);
	}
	
	void LoadingScreen () {
		CancelInvoke ();
		canvas.SetActive(true);
		Social.localUser.Authenticate ((bool success) => {
			if( success) {
				LoadMenu();
			} else {
				LoadMenu();
			}
		});
	}

	void LoadMenu () {
		Application.LoadLevel (1);
	}
}
