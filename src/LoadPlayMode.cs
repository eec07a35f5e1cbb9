/*
 * When an object named Ninja enters this trigger, destroys the BgMusic-tagged object and loads the
 * PlayMode scene.
 */
using UnityEngine;

public class LoadPlayMode : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name == "Ninja") {
			Destroy (GameObject.FindGameObjectWithTag("BgMusic"));
			Application.LoadLevel ("PlayMode");
		}
	}
}
