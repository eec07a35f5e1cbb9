/*
 * Tracks player health, flashes a damage overlay and runs the game-over sequence. TakeDamage
 * lowers health and updates the bar, Update turns the damage flag into a one-frame flash that then
 * fades, and reaching zero calls Death once. Death saves coins and best score, shows the retry
 * panel, disables gameplay scripts and objects, and pushes the body sideways under gravity.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

	[HideInInspector]
	public float maxHealth;
	[HideInInspector]
	public float currentHealth;

	public Image dmgImage;
	public Color flashColor;
	public float flashSpeed;
	public Slider healthBar;
	public GameObject retryPanel;

	public OffsetScroller scroll1;
	public OffsetScroller scroll2;
	public OffsetScroller scroll3;

	public float deathImpulse;

	private PlayerActions playerActions;
	private GameObject spawnManager;
	private bool damaged;
	[HideInInspector]
	public bool dead = false;
	private Animator anim;
	private GameObject scoreManager;
	private AddCoins addCoinsScript;

	void Awake () {
		retryPanel.SetActive (false);
		
		// Read in Awake so the value is ready when Start sizes the health bar.
		maxHealth = DataManagerScript.GetHealth ();
	}
	
	// Use this for initialization
	void Start () {
		addCoinsScript = GetComponent<AddCoins> ();
		scoreManager = GameObject.Find ("ScoreManager");
		spawnManager = GameObject.Find ("SpawnManager");
		playerActions = GetComponent<PlayerActions> ();
		anim = GetComponent<Animator> ();

		healthBar.maxValue = maxHealth;
		healthBar.value = maxHealth;
		currentHealth = maxHealth;
	}

	// Update is called once per frame
	void Update () {		
		if(damaged){
			dmgImage.color = flashColor;
		}else{
			// Lerp moves a fraction of the remaining way to clear each frame: flashSpeed 5 at 0.02
			// seconds moves it 10%.
			dmgImage.color = Color.Lerp(dmgImage.color, Color.clear, flashSpeed * Time.deltaTime);
		}
		//Reset Bool isHurt
		damaged = false;

		//Control if dies
		if(currentHealth <= 0f){
			currentHealth = 0;
		}
	}
	
	//Subtract amount of Damage and update HealthBar
	public void TakeDamage (float amount) {
		currentHealth -= amount;
		healthBar.value = currentHealth;
		
		damaged = true;
		
		// The dead flag keeps further hits after reaching zero from running Death again.
		if (currentHealth <= 0f && !dead) {
			Death ();
		}
	}
	
	private void Death(){
		dead = true;

		DataManagerScript.SaveCoins ();

		//Disable player and other features
		anim.SetTrigger ("Dead");
		DataManagerScript.SaveBestScore ();
		retryPanel.SetActive (true);
		scoreManager.SetActive (false);
		addCoinsScript.enabled = false;
		scroll1.enabled = false;
		scroll2.enabled = false;
		scroll3.enabled = false;
		playerActions.enabled = false;
		spawnManager.SetActive (false);

		//Add Force
		rigidbody2D.gravityScale = 1f;
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce(Vector2.right * deathImpulse , ForceMode2D.Impulse);
	}
}
