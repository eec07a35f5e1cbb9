/*
 * On loading scene index 1, spawns the bgMusic prefab here unless a BgMusic-tagged object exists.
 */
using UnityEngine;

public class LoadBgMusic : MonoBehaviour {

	public GameObject bgMusic;

	void OnLevelWasLoaded(int level) {
		if (level == 1) {
			GameObject existingMusic = GameObject.FindGameObjectWithTag ("BgMusic");
			// Any active object with the BgMusic tag, from whatever source, suppresses this spawn.
			if (existingMusic == null) {
				Instantiate (bgMusic, transform.position, Quaternion.identity);
			}
		}
	}
}
