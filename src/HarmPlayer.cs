/*
 * Deals damage, 10 by default, to the Player-tagged object's PlayerHealth whenever a Player-tagged
 * collider enters this trigger.
 */
using UnityEngine;

public class HarmPlayer : MonoBehaviour {

	private GameObject player;
	private PlayerHealth playerHealth;

	public float damage = 10f;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		playerHealth = player.GetComponent<PlayerHealth> ();
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			playerHealth.TakeDamage (damage);
		}
	}
}
