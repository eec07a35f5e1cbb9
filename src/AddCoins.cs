/*
 * Pays coins on a repeating timer: Awake reads the stored interval and amount, AddCoin adds them
 * and reschedules itself, and Update shows the shared balance every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddCoins : MonoBehaviour {

	public Text coinsText;

	private float time;
	private int amountOfCoins;

	void Awake()
	{
		time = DataManagerScript.GetCoinsRate ();
		amountOfCoins = DataManagerScript.GetCoinsPerTick ();
	}

	// Use this for initialization
	void Start () {
		Invoke ("AddCoin", time);
	}
	
	// Update is called once per frame
	void Update () {
		coinsText.text = string.Empty + DataManagerScript.coins;
		}

	void AddCoin()
	{
		DataManagerScript.coins += amountOfCoins;
		Invoke ("AddCoin", time);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}
}
