/*
 * Hides its object 2 seconds after each enable, and disabling it first cancels the timer.
 */
using UnityEngine;

public class DeactivateByTime : MonoBehaviour {

	void OnEnable() {
		Invoke ("DeactivateObject", 2f);
	}

	void DeactivateObject() {
		gameObject.SetActive (false);
	}

	void OnDisable() {
		CancelInvoke ();
	}

}
