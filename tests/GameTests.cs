using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts afresh and plays as a user would, through the example's scenes.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this deletion runs before every test and each
	/// one starts as a first launch.
	/// </summary>
	public GameTests () {
		File.Delete ("PlayerPrefs.txt");
	}

	/// <summary>
	/// The Start test shows the menu is loaded at 3.04 s (3 s plus two 0.02 s frames), so 3.1 s
	/// clears loading with a small margin.
	/// </summary>
	static void ToMenu () {
		Engine.Start (Scenes.All);
		Engine.Run (3.1f);
	}

	/// <summary>
	/// Scene index 2 is PlayMode, as the Navigation test confirms, and one 0.02 s frame is enough
	/// to load it.
	/// </summary>
	static void ToPlay () {
		ToMenu ();
		Click ("Menu", "LoadLevel", 2);
		Engine.Run (0.02f);
	}

	/// <summary>
	/// Methods that take no argument get a null value.
	/// </summary>
	static void Click (string name, string method, object value = null) {
		GameObject.Find (name).SendMessage (method, value);
	}

	static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static string TextOf (string name) {
		return Get<Text> (name).text;
	}

	static bool Playing (string name) {
		return Get<AudioSource> (name).isPlaying;
	}

	/// <summary>
	/// Console.Out is restored in finally, so a failing action cannot leave later tests writing
	/// into this discarded buffer.
	/// </summary>
	static string Output (Action action) {
		TextWriter console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Steps 0.02 s frames, at most 3000 of them (60 simulated seconds), and stops as soon as done
	/// holds; done is checked once more so a timeout fails the test.
	/// </summary>
	static void RunUntil (Func<bool> done) {
		for (int frame = 0; frame < 3000 && !done (); frame++) {
			Engine.Run (0.02f);
		}
		Assert.True (done ());
	}

	// A games service that refuses every sign-in, as when the device is offline.
	class Offline : ISocialPlatform, ILocalUser {
		/// <summary>
		/// Counts Authenticate calls; the assertion fails on the tenth one.
		/// </summary>
		int signIns;

		/// <summary>
		/// Returning this sends Social.localUser.Authenticate to this class's own Authenticate.
		/// </summary>
		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback) {
			// The refusal is delivered synchronously, so a caller that retries from inside its
			// callback would recurse straight back here and trip this check.
			Assert.True (++signIns < 10, "Sign-in is retried at once.");
			callback (false);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			callback (false);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			callback (false);
		}

		public void ShowAchievementsUI () {
		}

		public void ShowLeaderboardUI () {
		}
	}

	/// <summary>
	/// Inactive objects waiting in the pool are left out, so only traps on screen count.
	/// </summary>
	static GameObject[] ActiveTraps () {
		return Engine.Objects.Where (obj => obj.activeInHierarchy && obj.GetComponent<HarmPlayer> ()).ToArray ();
	}

	[Fact]
	public void Start_ShowsLoadingSignsInAndLoadsMainMenu () {
		Engine.Start (Scenes.All);
		// At 3 s the loading canvas is not shown yet; it appears one frame later, and the menu
		// loads on the frame after that.
		Engine.Run (3f);
		Assert.Null (GameObject.Find ("LoadingCanvas"));
		Engine.Run (0.02f);
		Assert.Equal ("Loading...", TextOf ("LoadingCanvas"));
		Engine.Run (0.02f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		bool signedIn = false;
		// Passes only if the active platform calls back before returning and reports success,
		// which means the user signed in during loading.
		Social.ReportProgress ("any", 100, success => signedIn = success);
		Assert.True (signedIn);

		Engine.Start (Scenes.All);
		Engine.Run (0.02f);
		// Swapped in after the first frame, so the sign-in attempt meets a refusing service; the
		// menu must load anyway, and Offline's counter guards against instant retries.
		Social.Active = new Offline ();
		Engine.Run (3.1f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SavedProgress_IsWrittenOnFirstStartAndUsedAfter () {
		Engine.Start (Scenes.All);
		Engine.Run (0.02f);
		// First launch writes these defaults, which the shop stats below build on.
		Assert.Equal (50, PlayerPrefs.GetFloat ("playerHealth"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("coinsRate"));
		Assert.Equal (1, PlayerPrefs.GetInt ("coinsPerTick"));

		PlayerPrefs.SetInt ("coins", 500);
		PlayerPrefs.SetInt ("healthLevel", 3);
		PlayerPrefs.SetInt ("coinsPerTickLevel", 2);
		PlayerPrefs.SetInt ("score", 900);
		PlayerPrefs.SetFloat ("playerHealth", 10);
		ToMenu ();
		Assert.Equal ("500", TextOf ("yourCash"));
		Assert.Equal ("Lv. 3/5", TextOf ("healthLevel"));
		Assert.Equal ("Lv. 2/5", TextOf ("CoinsPerSecondLevel"));
		Assert.Equal ("Current health: 10", TextOf ("statsHealth"));
		Click ("Menu", "LoadLevel", 2);
		// With 10 health, one 10-point hit ends the run within RunUntil's 60 s, so the score stays
		// far below 900 and the stored best must not drop.
		RunUntil (() => GameObject.Find ("RetryPanel"));
		Assert.Equal ("Best Score: 900", TextOf ("BestScoreText"));
		Assert.Equal (900, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void Shop_SellsEachUpgradeUntilMax () {
		PlayerPrefs.SetInt ("coins", 10000);
		ToMenu ();
		string[] upgrades = { "IncreaseHealthLevel", "IncreaseCoinProduction", "IncreaseAmountOfCoinsPerSecond" };
		foreach (string upgrade in upgrades) {
			Click ("Menu", upgrade);
		}
		Engine.Run (0.02f);
		// 10000 - 9490 = 510 for the first levels: health 60 and production 150 (1000 - 790 in the
		// sell test) leave 300 for coins per tick.
		Assert.Equal ("9490", TextOf ("yourCash"));
		Assert.Equal ("Lv. 2/5", TextOf ("healthLevel"));
		Assert.Equal ("120", TextOf ("healthPrice"));
		// The default 50 becomes 100 at level 2, and the default 1 coin every 2 s becomes 2 every
		// 1.8 s.
		Assert.Equal ("Current health: 100", TextOf ("statsHealth"));
		Assert.Equal ("Lv. 2/5", TextOf ("CoinsProductionLevel"));
		Assert.Equal ("400", TextOf ("CoinsProductionPrice"));
		Assert.Equal ("Lv. 2/5", TextOf ("CoinsPerSecondLevel"));
		Assert.Equal ("600", TextOf ("CoinsPerSecondPrice"));
		Assert.Equal ("Current stats: 2 coins every 1.8 seconds", TextOf ("statsCoins"));
		Assert.Equal (9490, PlayerPrefs.GetInt ("coins"));

		// Four rounds cover only three remaining levels, so the last round finds each upgrade at
		// max and must charge nothing; levels 3 to 5 cost 9490 - 4150 = 5340 in total.
		for (int i = 0; i < 4; i++) {
			foreach (string upgrade in upgrades) {
				Click ("Menu", upgrade);
			}
		}
		Engine.Run (0.02f);
		Assert.Equal ("4150", TextOf ("yourCash"));
		Assert.Equal ("Lv. 5/5", TextOf ("healthLevel"));
		Assert.Equal ("Max.", TextOf ("healthPrice"));
		Assert.Equal ("Max.", TextOf ("CoinsProductionPrice"));
		Assert.Equal ("Max.", TextOf ("CoinsPerSecondPrice"));
		Assert.Contains ("ACHIEVEMENT_MAX_SKILLS_ID", Output (() => Click ("Menu", "ShowAchievements")));
	}

	[Fact]
	public void Shop_SellsNothingWithoutCoinsAndHealthAlsoWhenSignedOut () {
		// One coin short of the 60 health price and short of every other price, so nothing is
		// bought.
		PlayerPrefs.SetInt ("coins", 59);
		ToMenu ();
		Click ("Menu", "IncreaseHealthLevel");
		Click ("Menu", "IncreaseCoinProduction");
		Click ("Menu", "IncreaseAmountOfCoinsPerSecond");
		Engine.Run (0.02f);
		Assert.Equal ("59", TextOf ("yourCash"));
		Assert.Equal ("Lv. 1/5", TextOf ("healthLevel"));

		PlayerPrefs.SetInt ("coins", 1000);
		ToMenu ();
		// Purchases must still go through after switching to this platform: 1000 - 60 - 150 = 790.
		PlayGamesPlatform.Activate ();
		Click ("Menu", "IncreaseHealthLevel");
		Click ("Menu", "IncreaseCoinProduction");
		Engine.Run (0.02f);
		Assert.Equal ("Lv. 2/5", TextOf ("healthLevel"));
		Assert.Equal ("Lv. 2/5", TextOf ("CoinsProductionLevel"));
		Assert.Equal (790, PlayerPrefs.GetInt ("coins"));
	}

	[Fact]
	public void StartGame_RunsNinjaIntoPlayTrigger () {
		ToMenu ();
		Click ("Menu", "StartGame");
		Engine.Run (0.4f);
		// After 0.4 s the ninja stands at x 2, to three decimals, and the play trigger has not
		// fired yet.
		Assert.Equal (2, Get<Transform> ("Ninja").position.x, 3);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Engine.Run (0.4f);
		Assert.Equal ("PlayMode", Application.loadedLevelName);
		Assert.Null (GameObject.FindGameObjectWithTag ("BgMusic"));
	}

	[Fact]
	public void MenuMusic_IsMadeOnce () {
		ToMenu ();
		Assert.True (Playing ("BgMusic(Clone)"));
		Click ("Menu", "LoadLevel", 1);
		Engine.Run (0.1f);
		// The "(Clone)" name shows the music is instantiated; reloading must not add a second
		// copy.
		Assert.Single (Engine.Objects, obj => obj.tag == "BgMusic");
	}

	[Fact]
	public void Ads_LoadOnMenuAndInterstitialShowsOnce () {
		Engine.Start (Scenes.All);
		Assert.Contains ("HandleAdLoaded event received.", Output (() => Engine.Run (3.1f)));
		Assert.Contains ("HandleInterstitialOpened event received", Output (() => Click ("Admob", "ShowInterstitial")));
		// The single loaded interstitial is used up by the first show, so the second request is
		// refused.
		Assert.Contains ("Interstitial is not ready yet.", Output (() => Click ("Admob", "ShowInterstitial")));
	}

	[Fact]
	public void JumpAndRoll_SetSpeedTriggerAndSounds () {
		ToPlay ();
		Click ("Ninja", "CallJump");
		Engine.Run (0.02f);
		Assert.Equal (10, Get<Rigidbody2D> ("Ninja").velocity.y);
		Assert.True (Playing ("JumpSound"));
		Click ("Ninja", "CallRoll");
		Engine.Run (0.02f);
		Assert.Contains ("triggers Roll", Get<Animator> ("Ninja").ToString ());
		Assert.True (Playing ("RollSound"));
	}

	[Fact]
	public void SpecialMove_NeedsFullButtonBlocksControlsAndRestartsCooldown () {
		PlayerPrefs.SetFloat ("playerHealth", 100000);
		ToPlay ();
		// With the timer at 1, the button is not full after the first 0.1 s but is full after the
		// 1.1 s that follow.
		Get<PlayerActions> ("Ninja").specialButtonTimer = 1;
		Animator anim = Get<Animator> ("Ninja");
		Click ("Ninja", "CallSpecialMovement");
		Engine.Run (0.1f);
		Assert.Equal ("Run", anim.state);

		Engine.Run (1f);
		Assert.InRange (Get<Image> ("SpecialButton").fillAmount, 1, 1.05f);
		Click ("Ninja", "CallSpecialMovement");
		Engine.Run (0.1f);
		Assert.Equal ("SpecialMove", anim.state);
		Assert.True (Playing ("SpecialSound"));
		// Both inputs are ignored while the special move plays, so their sounds stay silent.
		Click ("Ninja", "CallJump");
		Click ("Ninja", "CallRoll");
		Engine.Run (0.1f);
		Assert.False (Playing ("JumpSound"));
		Assert.False (Playing ("RollSound"));

		Engine.Run (5f);
		Assert.Equal ("Run", anim.state);
		Assert.False (Playing ("SpecialSound"));
		float fill = Get<Image> ("SpecialButton").fillAmount;
		// After the move ends the fill starts again from near zero; 0.5 s later it must have risen
		// by at least 0.4.
		Assert.InRange (fill, 0, 0.2f);
		Engine.Run (0.5f);
		Assert.InRange (Get<Image> ("SpecialButton").fillAmount, fill + 0.4f, 1);
	}

	[Fact]
	public void Traps_ComeFromSpawnSpotsMoveLeftAndReturnToPool () {
		PlayerPrefs.SetFloat ("playerHealth", 100000);
		ToPlay ();
		Engine.Run (2f);
		GameObject trap = ActiveTraps ().First ();
		Vector3 at = trap.transform.position;
		Assert.Contains (at.y, new[] { 0f, 2f });
		Engine.Run (0.1f);
		// Traps move 1 unit in 0.1 s, or 10 units a second.
		Assert.Equal (at.x - 1, trap.transform.position.x, 3);
		RunUntil (() => !trap.activeInHierarchy);
		// 2 s at 10 a second from the spawn spots at x 12.
		Assert.Equal (-8, trap.transform.position.x, 2);
		Engine.Run (40f);
		// Twenty trap objects exist after 40 more seconds, so spawning reuses the pool instead of
		// making new ones.
		Assert.Equal (20, Engine.Objects.Count (obj => obj.GetComponent<HarmPlayer> ()));
	}

	[Fact]
	public void Traps_ComeSoonerEveryFiftySecondsDownToHalfASecond () {
		PlayerPrefs.SetFloat ("playerHealth", 100000);
		ToPlay ();
		SpawnManagerScript spawns = Get<SpawnManagerScript> ("SpawnManager");
		Engine.Run (50.1f);
		// 50.1 s in, the interval has dropped by 0.1 from 2 to 1.9.
		Assert.Equal (1.9f, spawns.maxTime, 3);
		spawns.maxTime = 0.5f;
		Engine.Run (50f);
		// Once the interval is at 0.5, another 50 s leaves it unchanged, so 0.5 is the floor.
		Assert.Equal (0.5f, spawns.maxTime);
	}

	[Fact]
	public void Damage_LowersHealthAndDeathStopsTheRun () {
		PlayerPrefs.SetFloat ("playerHealth", 20);
		ToPlay ();
		RunUntil (() => TextOf ("HealthText") != "20/20");
		// One hit takes 10 of the 20 health, and the bar mirrors the number.
		Assert.Equal ("10/20", TextOf ("HealthText"));
		Assert.Equal (10, Get<Slider> ("HealthBar").value);

		RunUntil (() => GameObject.Find ("RetryPanel"));
		string score = TextOf ("ScoreText");
		int coins = DataManagerScript.coins;
		Assert.Equal ("Score: " + score, TextOf ("RetryPanel"));
		Assert.Equal ("Best Score: " + score, TextOf ("BestScoreText"));
		Assert.Equal (score, PlayerPrefs.GetInt ("score").ToString ());
		Assert.Equal (coins, PlayerPrefs.GetInt ("coins"));
		Engine.Run (0.1f);
		// The text shows 0/20 one frame after death.
		Assert.Equal ("0/20", TextOf ("HealthText"));

		// After death, input, score, coins and traps all stay frozen.
		Click ("Ninja", "CallJump");
		Engine.Run (5f);
		Assert.Equal (score, TextOf ("ScoreText"));
		Assert.Equal (coins, DataManagerScript.coins);
		Assert.Empty (ActiveTraps ());
		Assert.False (Playing ("JumpSound"));
	}

	[Fact]
	public void Score_CountsSecondsAndReportsTwoMinutes () {
		PlayerPrefs.SetFloat ("playerHealth", 100000);
		ToPlay ();
		Engine.Run (2.5f);
		// 2.5 s shows 2, so the score counts whole seconds.
		Assert.Equal ("2", TextOf ("ScoreText"));
		Engine.Run (117f);
		// At 119.5 s the score is 119 and the achievement is not reported yet; one more second
		// reaches 120.
		Assert.DoesNotContain ("ACHIEVEMENT_120_SECONDS_ID", Output (() => Click ("Buttons", "ShowAchievements")));
		Engine.Run (1f);
		Assert.Equal ("120", TextOf ("ScoreText"));
		Assert.Contains ("ACHIEVEMENT_120_SECONDS_ID", Output (() => Click ("Buttons", "ShowAchievements")));
	}

	[Fact]
	public void Coins_ComeEveryRateSecondsByTheTick () {
		PlayerPrefs.SetFloat ("playerHealth", 100000);
		PlayerPrefs.SetInt ("coins", 10);
		PlayerPrefs.SetFloat ("coinsRate", 1);
		PlayerPrefs.SetInt ("coinsPerTick", 3);
		ToPlay ();
		Engine.Run (0.9f);
		// With a 1 s rate and 3 coins a tick, nothing arrives by 0.9 s, 3 arrive by 1.1 s and 3
		// more by 2.1 s.
		Assert.Equal ("10", TextOf ("CoinsText"));
		Engine.Run (0.2f);
		Assert.Equal ("13", TextOf ("CoinsText"));
		Engine.Run (1f);
		Assert.Equal ("16", TextOf ("CoinsText"));
	}

	[Fact]
	public void Scrolling_MovesWithTimeAndGoesBackOnDeath () {
		PlayerPrefs.SetFloat ("playerHealth", 10);
		ToPlay ();
		Material material = Get<Renderer> ("Background2").material;
		float x = material.GetTextureOffset ("_MainTex").x;
		Engine.Run (0.5f);
		// 0.1 of offset in 0.5 s means the background scrolls 0.2 a second.
		Assert.Equal (x + 0.1f, material.GetTextureOffset ("_MainTex").x, 3);
		RunUntil (() => GameObject.Find ("RetryPanel"));
		// Death sets the offset back to 0.
		Assert.Equal (0, material.GetTextureOffset ("_MainTex").x);
	}

	[Fact]
	public void AchievementsAndLeaderboards_ShowWhatWasReported () {
		PlayerPrefs.SetInt ("coins", 60);
		PlayerPrefs.SetFloat ("playerHealth", 5);
		ToMenu ();
		Assert.Contains ("No achievements yet.", Output (() => Click ("Menu", "ShowAchievements")));
		Assert.Contains ("No scores yet.", Output (() => Click ("Menu", "ShowLeaderboards")));
		// 60 coins buy health level 2 exactly, which reports the health achievement as complete.
		Click ("Menu", "IncreaseHealthLevel");
		Assert.Contains ("ACHIEVEMENT_HEALTH2_ID: 100%", Output (() => Click ("Menu", "ShowAchievements")));

		Click ("Menu", "LoadLevel", 2);
		RunUntil (() => GameObject.Find ("RetryPanel"));
		// After the run both boards hold its results: the time score and the coin total.
		string boards = Output (() => Click ("Buttons", "ShowLeaderboards"));
		Assert.Contains ("LEADERBOARD_TIME_ID: best " + TextOf ("ScoreText"), boards);
		Assert.Contains ("LEADERBOARD_MONEY_ID: best " + DataManagerScript.coins, boards);
	}

	[Fact]
	public void Navigation_BackRetryAndQuit () {
		ToPlay ();
		Click ("Buttons", "BackToMenu");
		Engine.Run (0.02f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Click ("Menu", "LoadLevel", 2);
		Engine.Run (0.02f);
		Assert.Equal ("PlayMode", Application.loadedLevelName);
		Click ("Buttons", "CloseApp");
		Assert.True (Engine.quit);
	}
}
