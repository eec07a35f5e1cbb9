/*
 * Spawns pooled traps at random spots on a self-rescheduling timer. Start queues the first
 * SpawnTrap, each SpawnTrap queues the next after a random delay between minTime and maxTime, and
 * OnDisable cancels the pending call so the chain stops. Update slowly lowers maxTime so delays
 * shorten over time.
 */
using UnityEngine;

public class SpawnManagerScript : MonoBehaviour {

	public Transform[] spawnSpots;

	public ObjectPoolerScript[] trapPools;

	private const int TOP_SPOT = 0;
	private const int BOTTOM_SPOT = 1;

	private const int SHURIKEN_TRAP = 0;
	private const int KUNAI_TRAP = 1;

	public float minTime, maxTime;
	private float difficultyTimer;

	private void Start () {
		Invoke ("SpawnTrap", Random.Range (minTime, maxTime));
	}

	private void Update () {
		difficultyTimer += Time.deltaTime;

		// Every 50 seconds maxTime drops by 0.1, for example from 3 to 2.9, and stops dropping
		// once it is 0.5 or below.
		if (difficultyTimer >= 50f) {
			if (maxTime > 0.5f) {
				maxTime -= 0.1f;
			}

			difficultyTimer = 0f;
		}
	}

	private void SpawnTrap () {
		int randSpawnSpot = Random.Range (0, spawnSpots.Length);
		int randTrap = Random.Range (0, trapPools.Length);


		switch (randSpawnSpot) {
		// The top spot always uses the shuriken pool, while the bottom spot takes from any pool at
		// random.
		case TOP_SPOT:
				GameObject trap = trapPools[SHURIKEN_TRAP].current.GetPooledObject ();

				trap.transform.position = spawnSpots[randSpawnSpot].position;
				trap.SetActive (true);

			Invoke ("SpawnTrap", Random.Range (minTime, maxTime));
			break;
		case BOTTOM_SPOT:
				trap = trapPools[randTrap].current.GetPooledObject ();
				
				trap.transform.position = spawnSpots[randSpawnSpot].position;
				trap.SetActive (true);

			Invoke ("SpawnTrap", Random.Range (minTime, maxTime));
			break;
		}
	}

	private void OnDisable () {
		CancelInvoke ();
	}
}
