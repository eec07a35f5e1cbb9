/*
 * Keeps its object alive across scene loads once Start has run.
 */
using UnityEngine;

public class DontDestroyMusic : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}
}
