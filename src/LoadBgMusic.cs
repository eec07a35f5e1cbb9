using UnityEngine;

public class LoadBgMusic : MonoBehaviour {

	public GameObject bgMusic;

	void OnLevelWasLoaded(int level) {
		// Music is spawned in scene 1 only if no BgMusic-tagged object exists yet, which avoids
		// duplicates.
		if (level == 1) {
			GameObject busc = GameObject.FindGameObjectWithTag ("BgMusic");
			if (busc == null) {
				Instantiate (bgMusic, transform.position, Quaternion.identity);
			}
		}
	}
}
