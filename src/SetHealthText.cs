using UnityEngine;
using UnityEngine.UI;

public class SetHealthText : MonoBehaviour {

	private Text healthText;
	private GameObject player;
	private PlayerHealth playerHealth;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		playerHealth = player.GetComponent<PlayerHealth> ();

		healthText = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame, e.g. "75/100". It needs an object tagged Player to exist at Start.
		healthText.text = playerHealth.currentHealth + "/" + playerHealth.maxHealth;

	}
}
