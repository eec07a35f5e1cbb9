/*
 * Holds game progress in static fields, loads it from PlayerPrefs at startup and writes each
 * change back under fixed keys. Awake restores the three upgrade levels and their prices, and
 * Start restores the best score, coins and stat values. Each Increase method spends coins only
 * while its level is below 5 and the balance covers the price, then saves the new values and
 * checks for the all-maxed achievement.
 */
using UnityEngine;
using GooglePlayGames;

public class DataManagerScript : MonoBehaviour {

	public static int bestScore;

	public static int coins;

	public static float playerHealth;
	public static float coinsRate;
	public static int coinsPerTick;

	public static int healthLevel;
	public static int coinsRateLevel;
	public static int coinsPerTickLevel;

	public static int healthLevelPrice;
	public static int coinsRateLevelPrice;
	public static int coinsPerTickLevelPrice;

	public static string ach_health2 = "ACHIEVEMENT_HEALTH2_ID";
	public static string ach_health3 = "ACHIEVEMENT_HEALTH3_ID";
	public static string ach_health4 = "ACHIEVEMENT_HEALTH4_ID";
	public static string ach_health5 = "ACHIEVEMENT_HEALTH5_ID";
	public static string ach_maxSkills = "ACHIEVEMENT_MAX_SKILLS_ID";

	public static string ach_120seconds = "ACHIEVEMENT_120_SECONDS_ID";
	public static string ach_240seconds = "ACHIEVEMENT_240_SECONDS_ID";
	public static string ach_360seconds = "ACHIEVEMENT_360_SECONDS_ID";
	public static string ach_480seconds = "ACHIEVEMENT_480_SECONDS_ID";
	public static string ach_600seconds = "ACHIEVEMENT_600_SECONDS_ID";
	public static string ach_720seconds = "ACHIEVEMENT_720_SECONDS_ID";

	public static string board_time = "LEADERBOARD_TIME_ID";
	public static string board_money = "LEADERBOARD_MONEY_ID";

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		healthLevel = GetHealthLevel ();
		// A stored level of 0 means nothing was saved yet, so every level starts at 1.
		if (healthLevel == 0) {
			healthLevel = 1;
		}

		coinsRateLevel = GetCoinsRateLevel ();
		if (coinsRateLevel == 0) {
			coinsRateLevel = 1;
		}

		coinsPerTickLevel = GetCoinsPerTickLevel ();
		if (coinsPerTickLevel == 0) {
			coinsPerTickLevel = 1;
		}

		// 60, doubled for each level bought
		healthLevelPrice = 60 << (healthLevel - 1);
		// Prices at level 1 are 60 << 0 = 60 for health, 150 for coin rate and 300 for coins per
		// tick, and at health level 3 the shift gives 60 << 2 = 240.
		coinsRateLevelPrice = 50 * coinsRateLevel * 3;
		coinsPerTickLevelPrice = 100 * coinsPerTickLevel * 3;

	}

	// Use this for initialization
	void Start ()
	{
		// Runs after Awake. Here a stored zero counts as unset, so health defaults to 50, the coin
		// interval to 2 seconds and coins per tick to 1, and each default is saved at once.
		bestScore = PlayerPrefs.GetInt ("score");
		coins = PlayerPrefs.GetInt ("coins");

		playerHealth = PlayerPrefs.GetFloat ("playerHealth");
		if (playerHealth == 0) {
			playerHealth = 50;
			SaveHealth ();
		}
		coinsRate = PlayerPrefs.GetFloat ("coinsRate");
		if (coinsRate == 0) {
			coinsRate = 2f;
			SaveCoinsRate ();
		}
		coinsPerTick = PlayerPrefs.GetInt ("coinsPerTick");
		if (coinsPerTick == 0) {
			coinsPerTick = 1;
			SaveCoinsPerTick ();
		}
	}

	public static void SaveBestScore ()
	{
		int previousScore = PlayerPrefs.GetInt ("score");
		// The score is truncated to an int before it is reported and compared.
		int score = (int)ScoreManagerScript.score;
		
		// Both leaderboards get a report on every call, and the callbacks ignore the result.
		Social.ReportScore (score, board_time, (bool success) => {
		});

		Social.ReportScore (coins, board_money, (bool success) => {
		});

		if (score > previousScore) {
			PlayerPrefs.SetInt ("score", score);
		}
	}

	public static int GetScore ()
	{
		return PlayerPrefs.GetInt ("score");
	}

	public static void SaveCoins ()
	{
		PlayerPrefs.SetInt ("coins", coins);
	}
	
	public static int GetCoins ()
	{
		return PlayerPrefs.GetInt ("coins");
	}

	public static void SaveHealth ()
	{
		PlayerPrefs.SetFloat ("playerHealth", playerHealth);
	}
	
	public static float GetHealth ()
	{
		return PlayerPrefs.GetFloat ("playerHealth");
	}

	public static void SaveCoinsRate ()
	{
		PlayerPrefs.SetFloat ("coinsRate", coinsRate);
	}
	
	public static float GetCoinsRate ()
	{
		return PlayerPrefs.GetFloat ("coinsRate");
	}

	public static void SaveCoinsPerTick ()
	{
		PlayerPrefs.SetInt ("coinsPerTick", coinsPerTick);
	}
	
	public static int GetCoinsPerTick ()
	{
		return PlayerPrefs.GetInt ("coinsPerTick");
	}

	public static void SaveHealthLevel ()
	{
		PlayerPrefs.SetInt ("healthLevel", healthLevel);
	}
	
	public static int GetHealthLevel ()
	{
		return PlayerPrefs.GetInt ("healthLevel");
	}

	public static void IncreaseHealthLevel ()
	{
		// Nothing happens when the level is already 5 or the coins are below the price.
		if (healthLevel < 5) {
			if (coins >= healthLevelPrice) {
				// The purchase is applied inside the achievement callback, so it takes effect only
				// when that callback runs, whatever success value it gets.
				switch (healthLevel) {
				case 1:
					Social.ReportProgress (ach_health2, 100.0f, (bool success) => {
						IncreaseHealthStuff();
					});
					break;
				case 2:
					Social.ReportProgress (ach_health3, 100.0f, (bool success) => {
						IncreaseHealthStuff();
					});
					break;
				case 3:
					Social.ReportProgress (ach_health4, 100.0f, (bool success) => {
						IncreaseHealthStuff();
					});
					break;
				case 4:
					Social.ReportProgress (ach_health5, 100.0f, (bool success) => {
						IncreaseHealthStuff();
					});
					break;
				}
			}
		}
	}

	/// <summary>
	/// Health doubles, and the price doubles after it is paid: paying 60 at level 1 leaves the next
	/// price at 120. Then all three values are saved.
	/// </summary>
	private static void IncreaseHealthStuff() {
		healthLevel++;
		playerHealth *= 2;
		coins -= healthLevelPrice;
		healthLevelPrice *= 2;
		SaveHealth ();
		SaveHealthLevel ();
		SaveCoins ();
		CheckSkillsLevel ();
	}

	public static void SaveCoinsRateLevel ()
	{
		PlayerPrefs.SetInt ("coinsRateLevel", coinsRateLevel);
	}
	
	public static int GetCoinsRateLevel ()
	{
		return PlayerPrefs.GetInt ("coinsRateLevel");
	}

	public static void IncreaseCoinsRateLevel ()
	{
		if (coinsRateLevel < 5) {
			if (coins >= coinsRateLevelPrice) {
				coinsRateLevel++;
				// The coin interval shrinks by 0.2 seconds per level, from the default 2 down to
				// 1.2 after four upgrades.
				coinsRate -= 0.2f;
				coins -= coinsRateLevelPrice;
				// The next price uses the new level, so reaching level 2 sets it to 100 * 2 * 2 =
				// 400.
				coinsRateLevelPrice = 100 * coinsRateLevel * 2;
				SaveCoinsRateLevel ();
				SaveCoinsRate ();
				SaveCoins ();
				CheckSkillsLevel ();
			}
		}
	}

	public static void SaveCoinsPerTickLevel ()
	{
		PlayerPrefs.SetInt ("coinsPerTickLevel", coinsPerTickLevel);
	}
	
	public static int GetCoinsPerTickLevel ()
	{
		return PlayerPrefs.GetInt ("coinsPerTickLevel");
	}

	public static void IncreaseCoinsPerTickLevel ()
	{
		if (coinsPerTickLevel < 5) {
			if (coins >= coinsPerTickLevelPrice) {
				coinsPerTickLevel++;
				// Each level adds one coin per tick, taking the default 1 up to 5 at level 5.
				coinsPerTick++;
				coins -= coinsPerTickLevelPrice;
				// Reaching level 2 sets the next price to 150 * 2 * 2 = 600.
				coinsPerTickLevelPrice = 150 * coinsPerTickLevel * 2;
				SaveCoinsPerTickLevel ();
				SaveCoinsPerTick ();
				SaveCoins ();
				CheckSkillsLevel ();
			}
		}
	}

	private static void CheckSkillsLevel() {
		// The max-skills achievement is reported only when all three levels have reached the cap
		// of 5.
		if (healthLevel >= 5 && coinsRateLevel >= 5 && coinsPerTickLevel >= 5) {
			Social.ReportProgress (ach_maxSkills, 100.0f, (bool success) => {
				if(success) {
				}
			});
		}
	}

}
