/*
 * Refreshes the upgrade screen labels every frame from DataManagerScript's static values: prices,
 * levels, current stats and total coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTextsUpgradeScreen : MonoBehaviour {

	public Text healthPrice, healthLevel, CoinsPerSecondPrice, CoinsPerSecondLevel, CoinsProductionPrice, CoinsProductionLevel, statsCoins, statsHealth, yourCash;

	void Update(){
		//Show max or current price
		if(DataManagerScript.healthLevel < 5){
			healthPrice.text = string.Empty + DataManagerScript.healthLevelPrice;
		}else{
			healthPrice.text = "Max.";
		}
		healthLevel.text = "Lv. " + DataManagerScript.healthLevel + "/5";

		//Show max or current price
		if(DataManagerScript.coinsPerTickLevel < 5){
			CoinsPerSecondPrice.text = string.Empty + DataManagerScript.coinsPerTickLevelPrice;
		}else{
			CoinsPerSecondPrice.text = "Max.";
		}
		CoinsPerSecondLevel.text = "Lv. " + DataManagerScript.coinsPerTickLevel + "/5";

		//Show max or current price
		if(DataManagerScript.coinsRateLevel < 5){
			CoinsProductionPrice.text = string.Empty + DataManagerScript.coinsRateLevelPrice;
		}else{
			CoinsProductionPrice.text = "Max.";
		}
		CoinsProductionLevel.text = "Lv. " + DataManagerScript.coinsRateLevel + "/5";

		//Stats Levels
		statsCoins.text = "Current stats: " + DataManagerScript.coinsPerTick + " coins every " + DataManagerScript.coinsRate + " seconds";
		statsHealth.text = "Current health: " + DataManagerScript.playerHealth;

		//Total money
		yourCash.text = string.Empty + DataManagerScript.coins;
	}
}
