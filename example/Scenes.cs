// The game's three scenes in build order, built in code with the objects, scripts and field
// values that the scene files would hold.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load once the previous scene's unkept objects are destroyed;
/// Awake and OnEnable come only after it returns, so every field set here is in place before any
/// script wakes.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The index is the build index: Engine.Start loads Logo, and Application.LoadLevel looks
	/// scenes up here by index or by name.
	/// </summary>
	public static readonly (string, Action)[] All = { ("Logo", Logo), ("MainMenu", MainMenu), ("PlayMode", PlayMode) };

	static GameObject Make (string name, float x = 0, float y = 0) {
		GameObject obj = new GameObject (name);
		obj.transform.position = new Vector3 (x, y, 0);
		return obj;
	}

	static T Make<T> (string name, float x = 0, float y = 0) where T : Component, new() {
		return Make (name, x, y).AddComponent<T> ();
	}

	static void Logo () {
		Make<DataManagerScript> ("DataManager");
		Text loading = Make<Text> ("LoadingCanvas");
		loading.text = "Loading...";
		Make<LogoFlow> ("LogoFlow").canvas = loading.gameObject;
	}

	static void MainMenu () {
		Animator ninja = Make<Animator> ("Ninja");
		ninja.state = "Idle";
		// The Start trigger switches Idle to Run, in which Animator.Step moves Ninja right 5 units
		// a second; with both radii 0.5 it touches PlayTrigger at x = 4 once x ≥ 3, about 0.6 s
		// later.
		ninja.AddTransition ("Idle", "Run", "Start");
		ninja.speeds["Run"] = 5;
		ninja.gameObject.AddComponent<Collider2D> ();
		Make<LoadPlayMode> ("PlayTrigger", 4).gameObject.AddComponent<Collider2D> ();
		Make<ButtonActions> ("Menu");
		// Prefab keeps the object out of the scene, so it gets no Awake and Find misses it;
		// Instantiate copies fields, so each copy's AudioSource is already playing.
		GameObject music = Engine.Prefab ("BgMusic");
		music.tag = "BgMusic";
		// Its music plays from the start, as a source set to play on awake.
		music.AddComponent<AudioSource> ().Play ();
		music.AddComponent<DontDestroyMusic> ();
		Make<LoadBgMusic> ("MusicLoader").bgMusic = music;
		Make<AdmobScript> ("Admob");
		SetTextsUpgradeScreen upgrades = Make<SetTextsUpgradeScreen> ("UpgradeScreen");
		// Each public field gets a new Text object named after it; a field that cannot hold a Text
		// makes SetValue throw.
		foreach (FieldInfo text in typeof (SetTextsUpgradeScreen).GetFields ()) {
			text.SetValue (upgrades, Make<Text> (text.Name));
		}
	}

	static void PlayMode () {
		// First, so that its Awake hides the retry panel before the panel wakes.
		GameObject ninja = Make ("Ninja");
		// Layer 8 is whatIsGround's one bit (1 << 8 = 256); GroundCheck sits 0.5 from Ground's
		// centre, inside its 0.5 radius, while the Ninja's collider, 1.1 away against radii
		// summing to 1.0, does not touch Ground.
		Make<Collider2D> ("Ground", 0, -1.1f).gameObject.layer = 8;
		GameObject groundCheck = Make ("GroundCheck", 0, -0.6f);
		Text retry = Make<Text> ("RetryPanel");
		retry.gameObject.AddComponent<SetRetryScoreText> ().bestScoreText = Make<Text> ("BestScoreText");
		var scrollers = new OffsetScroller[3];
		for (int i = 0; i < 3; i++) {
			scrollers[i] = Make<OffsetScroller> ("Background" + (i + 1));
			scrollers[i].scrollSpeed = 0.1f * (i + 1);
			scrollers[i].gameObject.AddComponent<Renderer> ();
		}

		ninja.tag = "Player";
		Animator anim = ninja.AddComponent<Animator> ();
		anim.state = "Run";
		// One transition a frame: the StartSpecialMove trigger enters SpecialMoveStart, the bool
		// SpecialMove set true leads on to SpecialMove, and set false it returns through
		// SpecialMoveEnd to Run a frame later.
		anim.AddTransition ("Run", "SpecialMoveStart", "StartSpecialMove");
		anim.AddTransition ("SpecialMoveStart", "SpecialMove", "SpecialMove", true);
		anim.AddTransition ("SpecialMove", "SpecialMoveEnd", "SpecialMove", false);
		anim.AddTransition ("SpecialMoveEnd", "Run", "SpecialMove", false);
		ninja.AddComponent<Rigidbody2D> ();
		ninja.AddComponent<Collider2D> ();
		PlayerActions actions = ninja.AddComponent<PlayerActions> ();
		actions.jumpForce = 10;
		actions.groundCheck = groundCheck.transform;
		actions.whatIsGround = 1 << 8;
		actions.btnSpecial = Make<Image> ("SpecialButton");
		actions.soundClips = new[] { Make<AudioSource> ("RollSound"), Make<AudioSource> ("JumpSound"), Make<AudioSource> ("SpecialSound") };
		PlayerHealth health = ninja.AddComponent<PlayerHealth> ();
		health.dmgImage = Make<Image> ("DamageFlash");
		health.flashColor = new Color (1, 0, 0, 0.5f);
		health.flashSpeed = 5;
		health.healthBar = Make<Slider> ("HealthBar");
		health.retryPanel = retry.gameObject;
		health.scroll1 = scrollers[0];
		health.scroll2 = scrollers[1];
		health.scroll3 = scrollers[2];
		health.deathImpulse = 5;
		ninja.AddComponent<AddCoins> ().coinsText = Make<Text> ("CoinsText");

		Make<SetHealthText> ("HealthText").gameObject.AddComponent<Text> ();
		Make<ScoreManagerScript> ("ScoreManager").scoreText = Make<Text> ("ScoreText");
		SpawnManagerScript spawns = Make<SpawnManagerScript> ("SpawnManager");
		// Ahead of the Ninja: a trap from the bottom spot meets it, one from the top passes over.
		spawns.spawnSpots = new[] { Make ("TopSpot", 12, 2).transform, Make ("BottomSpot", 12, 0).transform };
		spawns.trapPools = new[] { Pool ("ShurikenPool", "Shuriken"), Pool ("KunaiPool", "Kunai") };
		spawns.minTime = 1;
		spawns.maxTime = 2;
		Make<ButtonActions> ("Buttons");
	}

	/// <summary>
	/// Each call makes its own prefab; Instantiate copies its fields, so every trap moves at speed
	/// 10 and, with radius 0.3, touches the Ninja once their centres are 0.8 or less apart.
	/// </summary>
	static ObjectPoolerScript Pool (string name, string trap) {
		GameObject prefab = Engine.Prefab (trap);
		prefab.AddComponent<ObjectMovement> ().speed = 10;
		prefab.AddComponent<DeactivateByTime> ();
		prefab.AddComponent<HarmPlayer> ();
		prefab.AddComponent<Collider2D> ().radius = 0.3f;
		ObjectPoolerScript pool = Make<ObjectPoolerScript> (name);
		pool.pooledObject = prefab;
		return pool;
	}
}
