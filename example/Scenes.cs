// The scenes MainMenu and DockScene, built in code as Unity would load them, with blank
// placeholders for art: named materials and textures, and silent audio clips of a set length.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds MainMenu and DockScene as trees of GameObjects. Game.Load calls one of them after the
/// scene before is gone. Each method makes objects through Make, adds the game's components and
/// fills their public fields with links to one another and with placeholder assets. This hands the
/// components the same references a saved scene would have set. Items that look alike are placed by
/// loops from small tables. The zombie prefabs are kept in a static array, so later loads of
/// DockScene reuse them instead of building them again.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The four zombie prefabs, in the order man, woman, nurse, worker. Null until the first
	/// DockScene. They are made again when the array is null or its first prefab compares equal to
	/// null.
	/// </summary>
	private static GameObject[] zombies;

	public static void MainMenu()
	{
		Make("CurrentPlayer").AddComponent<CurrentPlayer>();
		Make("GameStatic").AddComponent<GameStatic>();
		GameObject player = Make("Player");
		player.AddComponent<Cardboard>();
		// The head sits 1.8 above the player. The target is 2 ahead along the head's local z, so
		// it lies on the line of sight that Game.Look aims.
		GameObject headCenter = Make("headCenter", player, 0, 1.8f, 0);
		GameObject target = Make("target", headCenter, 0, 0, 2);
		// Set in each scene, because the head of the scene before is gone once a new scene loads.
		Game.gaze = headCenter.transform;
		// Set to play on awake, as the scene's radio is.
		CardboardAudioSource radio = Make("radio").AddComponent<CardboardAudioSource>();
		// 180 seconds gives 7,938,000 samples at 44100 Hz, and Clip turns that back into a length
		// of 180. With loop set, the source keeps isPlaying true.
		radio.clip = Clip("menu music", 180);
		radio.loop = true;
		radio.Play();

		MainMenuControl menu = Make("MainMenuControl").AddComponent<MainMenuControl>();
		menu.player = player;
		menu.radio = radio.gameObject;
		menu.headCenter = headCenter;
		menu.target = target;
		// Parented to headCenter, so this text turns with the gaze.
		menu.mainTextObject = UIText("mainTextObject", headCenter, string.Empty).gameObject;
		// The panels have no parent and start inactive, 3 in front of the origin at head height.
		menu.VRTutorialUI = Label("VRTutorialUI", null, "Put the phone in the Cardboard viewer, look at an item and pull the trigger to choose it. Pull to go on.", 0, 1.8f, 3, false).gameObject;
		menu.GPGSHintUI = Label("GPGSHintUI", null, "Sign in to Google Play Games from the menu for achievements and the leaderboard. Pull to close.", 0, 1.8f, 3, false).gameObject;
		menu.creditsUI = Label("creditsUI", null, "Credits: a zombie shooter for Google Cardboard. Pull to close.", 0, 1.8f, 3, false).gameObject;
		menu.LoadingUI = Label("LoadingUI", null, "Loading...", 0, 1.8f, 3, false).gameObject;
		// Each Mat or Tex call makes a new object, so no two fields share a material or texture.
		menu.VRModeMaterial = Mat("VR mode");
		menu.VMModeOn = Tex("VR mode on");
		menu.VMModeOff = Tex("VR mode off");
		menu.MusicMaterial = Mat("music");
		menu.MusicOn = Tex("music on");
		menu.MusicOff = Tex("music off");
		menu.GPGSMaterial = Mat("Play Games");
		menu.GPGSOn = Tex("Play Games on");
		menu.GPGSOff = Tex("Play Games off");
		menu.AchievementsMaterial = Mat("achievements");
		menu.AchievementsOn = Tex("achievements on");
		menu.AchievementsOff = Tex("achievements off");
		menu.LeadershipMaterial = Mat("leaderboard");
		menu.LeadershipOn = Tex("leaderboard on");
		menu.LeadershipOff = Tex("leaderboard off");
		// The three Play Games materials start on their Off textures, which fits Game.Start
		// setting GameStatic.GPGSLogged to false.
		menu.GPGSMaterial.SetTexture("_MainTex", menu.GPGSOff);
		menu.AchievementsMaterial.SetTexture("_MainTex", menu.AchievementsOff);
		menu.LeadershipMaterial.SetTexture("_MainTex", menu.LeadershipOff);

		// The normal items stand in a ring around the player, the panels in front of it.
		var normal = new (string code, string main, string second, Material material)[]
		{
			("START", "Start game", string.Empty, null), ("QUIT", "Quit", string.Empty, null),
			("VR_MODE", "VR mode", "Cardboard VR", menu.VRModeMaterial), ("MUSIC", "Music", "Music", menu.MusicMaterial),
			("CREDITS", "Credits", string.Empty, null), ("STATS", "Player stats", string.Empty, null),
			("GPGS_LOG", "Google Play Games", "Sign ", menu.GPGSMaterial),
			("ACHIEVEMENTS", "Achievements", string.Empty, menu.AchievementsMaterial),
			("LEADERSHIP", "Leaderboard", string.Empty, menu.LeadershipMaterial),
		};
		// Nine items at 40 degrees apart fill a full ring of radius 6. Item 0 lies straight ahead
		// at (0, 1.8, 6). Item 2, at 80 degrees, lies at about (5.91, 1.8, 1.04).
		for (int i = 0; i < normal.Length; i++)
		{
			float angle = i * 40 * System.MathF.PI / 180;
			Item(normal[i].code, normal[i].main, normal[i].second, null, 6 * System.MathF.Sin(angle), 1.8f, 6 * System.MathF.Cos(angle), IsLookedAt.LookTypes.Normal, normal[i].material);
		}
		// Found by the names that Item gives the objects, which are the codes.
		menu.AchievementsObj = GameObject.Find("ACHIEVEMENTS");
		menu.LeadershipObj = GameObject.Find("LEADERSHIP");
		menu.AchievementsObj.GetComponent<IsLookedAt>().isEnabled = false;
		menu.LeadershipObj.GetComponent<IsLookedAt>().isEnabled = false;

		menu.GameStartOptions = Make("GameStartOptions", null, 0, 1.8f, 3, false);
		menu.GameStartOptions.AddComponent<ScaleShow>();
		string[] difficulties = { "EASY", "NORMAL", "REALISTIC" };
		// A three-by-two grid local to GameStartOptions, with x at -1.5, 0 and 1.5. Day items sit
		// at y 0.6 and night items at -0.6, so in the world they stand at 2.4 and 1.2. Codes run
		// EASY_SUN, EASY_MOON and so on.
		for (int i = 0; i < 3; i++)
		{
			Item(difficulties[i] + "_SUN", difficulties[i], "Day", menu.GameStartOptions, i * 1.5f - 1.5f, 0.6f, 0, IsLookedAt.LookTypes.Difficulty, null);
			Item(difficulties[i] + "_MOON", difficulties[i], "Night", menu.GameStartOptions, i * 1.5f - 1.5f, -0.6f, 0, IsLookedAt.LookTypes.Difficulty, null);
		}

		menu.PlayerStats = Make("PlayerStats", null, 0, 1.8f, 3, false);
		PlayerStats stats = menu.PlayerStats.AddComponent<PlayerStats>();
		menu.PlayerStats.AddComponent<ScaleShow>();
		// The stat lines are 0.2 apart, from 1.6 down to 0.2. Bonus comes after a gap, at -0.2.
		stats.playerName = Label("playerName", menu.PlayerStats, string.Empty, 0, 1.6f).gameObject;
		stats.highestScore = Label("highestScore", menu.PlayerStats, string.Empty, 0, 1.4f).gameObject;
		stats.maxLevel = Label("maxLevel", menu.PlayerStats, string.Empty, 0, 1.2f).gameObject;
		stats.totalKills = Label("totalKills", menu.PlayerStats, string.Empty, 0, 1).gameObject;
		stats.totalZMKills = Label("totalZMKills", menu.PlayerStats, string.Empty, 0, 0.8f).gameObject;
		stats.totalZWKills = Label("totalZWKills", menu.PlayerStats, string.Empty, 0, 0.6f).gameObject;
		stats.totalZNKills = Label("totalZNKills", menu.PlayerStats, string.Empty, 0, 0.4f).gameObject;
		stats.totalZCKills = Label("totalZCKills", menu.PlayerStats, string.Empty, 0, 0.2f).gameObject;
		stats.bonus = Label("bonus", menu.PlayerStats, string.Empty, 0, -0.2f).gameObject;
		// Pairs of code and label read as entries 2i and 2i+1. This local array hides the static
		// zombies field only inside MainMenu.
		string[] zombies = { "ZMAN", "Zombie man", "ZWOMAN", "Zombie woman", "ZNURSE", "Zombie nurse", "ZWORKER", "Zombie worker" };
		for (int i = 0; i < 4; i++)
		{
			// x runs i - 1.5, giving -1.5, -0.5, 0.5 and 1.5, on one row at y -1.
			Item(zombies[2 * i], zombies[2 * i + 1], "Killed: ", menu.PlayerStats, i - 1.5f, -1, 0, IsLookedAt.LookTypes.Stats, null);
		}
	}

	public static void DockScene()
	{
		GameObject player = Make("Player");
		player.AddComponent<Cardboard>();
		// HeadMove sits on the pivot at head height. head and headCenter are both at the pivot's
		// origin, so they turn with it.
		GameObject pivot = Make("headPivot", player, 0, 1.8f, 0);
		pivot.AddComponent<HeadMove>();
		GameObject head = Make("head", pivot);
		head.AddComponent<CardboardAudioSource>();
		PlayerVoiceControl voice = head.AddComponent<PlayerVoiceControl>();
		voice.hit = Clip("player hit", 0.5f);
		voice.death = Clip("player death", 2);
		GameObject headCenter = Make("headCenter", pivot);
		GameObject target = Make("target", headCenter, 0, 0, 2);
		Game.gaze = headCenter.transform;

		// The hands' animControler starts before Shot and GameMenuLookedAtControl, as in the scene.
		GameObject hands = Make("hands", headCenter, 0.3f, -0.4f, 0.5f);
		GameObject gunFront = Make("gunFront", hands, 0, 0.1f, 0.4f);
		GameObject oldClip = Make("oldClip", hands, 0, -0.1f, 0);
		GameObject newClip = Make("newClip", hands, 0, -0.3f, 0);
		// SetInteger("ammunition", 0) starts this clip, because the Animator matches intParameter
		// and intValue. Its speed is the float named by speedParameter, or 1 while that float is
		// unset.
		var reload = new AnimatorClip { name = "reload", intParameter = "ammunition", intValue = 0, length = 2, speedParameter = "relaodSpeedModif" };
		// Each event's method is called by name on every component of hands. At speed 1 they fire
		// 0.3 to 1.9 s in, and the clip ends at 2 s. At speed 2, ReleaseOldClip already fires 0.15
		// s in.
		reload.events.AddRange(new[] { (0.3f, "ReleaseOldClip"), (0.8f, "ShowNewClip"), (1.3f, "NewClipIn"), (1.6f, "HideNewClip"), (1.9f, "ReloadFinished") });
		hands.AddComponent<Animator>().clips.Add(reload);
		animControler handsControl = hands.AddComponent<animControler>();
		handsControl.gunFront = gunFront;
		handsControl.headCenter = headCenter;
		handsControl.oldClip = oldClip;
		handsControl.newClip = newClip;
		handsControl.gunSpeed = 0.3f;
		Shot shot = gunFront.AddComponent<Shot>();
		shot.headCenter = headCenter;
		shot.target = target;
		shot.handsParent = hands;
		// The gunshot lasts 0.4 s, so isPlaying turns false after 0.4 s of frames.
		gunFront.AddComponent<CardboardAudioSource>().clip = Clip("gunshot", 0.4f);
		gunFront.AddComponent<ParticleSystem>();
		oldClip.AddComponent<OldClipBehavior>();
		oldClip.AddComponent<MeshRenderer>().sharedMaterial = Mat("clip");
		oldClip.AddComponent<CardboardAudioSource>().clip = Clip("clip drop", 0.5f);
		// The new clip starts hidden through its renderer, not by deactivation, so its object
		// stays active.
		MeshRenderer newClipRenderer = newClip.AddComponent<MeshRenderer>();
		newClipRenderer.sharedMaterial = Mat("clip");
		newClipRenderer.enabled = false;
		newClip.AddComponent<CardboardAudioSource>().clip = Clip("clip in", 0.5f);
		headCenter.AddComponent<GameMenuLookedAtControl>().target = target;

		DockSceneControl control = Make("DockSceneControl").AddComponent<DockSceneControl>();
		control.player = player;
		control.head = head;
		control.target = target;
		control.initPlayerHitPoints = 10;
		control.winBonusScore = 100;
		// The prefabs are assets: made once and kept through scene loads until a new start.
		if (zombies?[0] == null)
		{
			// One Headshot prefab is shared by all four zombies through ZombieHit.headshotObject.
			GameObject headshot = EngineHost.Prefab(Make("Headshot"));
			headshot.AddComponent<Headshot>();
			TextMesh headshotText = headshot.AddComponent<TextMesh>();
			headshotText.text = "Headshot!";
			headshotText.color = Color.red;
			// The arguments are hit points, kill score and speed. Zombies with more hit points
			// score more and move slower: 3/1/5 for man and woman, 6/2/4 for the nurse, 12/3/3 for
			// the worker.
			zombies = new[] { Zombie("ZombieMan", 3, 1, 5, headshot), Zombie("ZombieWoman", 3, 1, 5, headshot),
				Zombie("ZombieNurse", 6, 2, 4, headshot), Zombie("ZombieWorker", 12, 3, 3, headshot) };
		}
		control.zombieMan = zombies[0];
		control.zombieWoman = zombies[1];
		control.zombieNurse = zombies[2];
		control.zombieWorker = zombies[3];
		// Both UI sets get the same child names from GameUI. They differ only by their root name.
		control.VRGameUI = GameUI("VRGameUI");
		control.NonVRGameUI = GameUI("NonVRGameUI");

		// Hidden at first, 4 in front. Its lines are 0.5 apart, from 1 down to -1, with the prompt
		// below at -1.5.
		control.resultUI = Make("resultUI", null, 0, 1.8f, 4, false);
		control.resultCaption = Label("resultCaption", control.resultUI, string.Empty, 0, 1).gameObject;
		control.resultLevel = Label("resultLevel", control.resultUI, string.Empty, 0, 0.5f).gameObject;
		control.resultScore = Label("resultScore", control.resultUI, string.Empty, 0, 0).gameObject;
		control.resultHeadshots = Label("resultHeadshots", control.resultUI, string.Empty, 0, -0.5f).gameObject;
		control.resultAccuracy = Label("resultAccuracy", control.resultUI, string.Empty, 0, -1).gameObject;
		Label("resultPrompt", control.resultUI, "Pull the trigger for the main menu", 0, -1.5f).gameObject.AddComponent<TextFadeEffect>();

		// The in-game menu lies low in front, below the line of shots at the zombies.
		control.MenuUi = Make("MenuUi");
		string[] menuItems = { "Pause", "Forfeit", "MainMenu" };
		for (int i = 0; i < 3; i++)
		{
			// MenuUi sits at the origin, so the items stand at x -0.6, 0 and 0.6, 0.4 up and 1.2
			// ahead. A radius of 0.25 keeps the spheres 0.6 apart from touching.
			GameObject item = Make(menuItems[i], control.MenuUi, i * 0.6f - 0.6f, 0.4f, 1.2f);
			item.AddComponent<MeshRenderer>().sharedMaterial = Mat(menuItems[i]);
			item.AddComponent<SphereCollider>().radius = 0.25f;
			menuItem look = item.AddComponent<menuItem>();
			// Codes 1, 2 and 3 follow menuItems: Pause, Forfeit, MainMenu.
			look.clickedFunctionCode = i + 1;
			look.lookedAtColor = Color.yellow;
			look.notLookedAtColor = Color.white;
		}
		control.PauseUi = Label("PauseUi", null, "Paused: pull the trigger to go on", 0, 1.8f, 3, false).gameObject;
		control.LoadingUI = Label("LoadingUI", null, "Loading...", 0, 1.8f, 3, false).gameObject;
		// Under headCenter, so the light turns with the head. It starts inactive.
		control.FlashLight = Make("FlashLight", headCenter, 0, 0, 0, false);
		control.FlashLight.AddComponent<Light>();
		control.SunLight = Make("SunLight", null, 0, 50, 0);
		control.SunLight.AddComponent<Light>();
		control.NightSkybox = Mat("night sky");
		// RenderSettings are static and outlive scene loads, so each DockScene resets them to full
		// ambient and the day sky.
		RenderSettings.ambientIntensity = 1;
		RenderSettings.skybox = Mat("day sky");

		// Scene effects.
		GameObject fire = Make("FireLight", null, 8, 1, 8);
		fire.AddComponent<Light>();
		fire.AddComponent<FireFlicker>();
		GameObject water = Make("Water", null, 0, -1, 0);
		water.AddComponent<MeshRenderer>().sharedMaterial = Mat("water");
		water.AddComponent<WaterMove>();
		Label("HUDFPS", null, string.Empty, 0, 3, 4).gameObject.AddComponent<HUDFPS>();

		GameObject music = Make("GamePlaylist");
		music.AddComponent<AudioSource>();
		GamePlaylist playlist = music.AddComponent<GamePlaylist>();
		// Three tracks of 90, 120 and 60 seconds.
		playlist.playlist = new List<AudioClip> { Clip("dock theme", 90), Clip("night theme", 120), Clip("horde theme", 60) };
	}

	/// <summary>A zombie prefab with its head, body and leg colliders at a zombie's heights.</summary>
	private static GameObject Zombie(string name, float hitPoints, int killScore, float speed, GameObject headshot)
	{
		// The root stands 0.6 up, so the children's local heights land in the world as follows.
		// The legs capsule spans -0.6 to 0.3 locally, which puts the feet at 0. The body spans
		// 0.25 to 1.05, the head sphere 1.0 to 1.4 and the health bar sits at 1.7. Neighbouring
		// parts overlap slightly, so a ray has no gap to pass through.
		GameObject zombie = EngineHost.Prefab(Make(name, null, 0, 0.6f, 0));
		// SetTrigger("strike") plays this clip, and StrikeLanded is called on every component of
		// the zombie 0.5 s in.
		var strike = new AnimatorClip { name = "strike", trigger = "strike", length = 1 };
		strike.events.Add((0.5f, "StrikeLanded"));
		Animator animator = zombie.AddComponent<Animator>();
		// Only the hit clip carries a tag. GetCurrentAnimatorStateInfo(0).IsTag("hit") is true
		// while it plays and false once it ends, since the current clip then goes back to null.
		animator.clips.AddRange(new[] { strike, new AnimatorClip { name = "hit", trigger = "hit", length = 0.5f, tag = "hit" },
			new AnimatorClip { name = "dead", trigger = "dead", length = 2 } });
		zombie.AddComponent<CardboardAudioSource>();
		GameObject healthBar = Make("healthBar", zombie, 0, 1.7f, 0);
		healthBar.AddComponent<MeshRenderer>().sharedMaterial = Mat("health");
		Make("head", zombie, 0, 1.2f, 0).AddComponent<SphereCollider>().radius = 0.2f;
		CapsuleCollider body = Make("body", zombie, 0, 0.65f, 0).AddComponent<CapsuleCollider>();
		body.height = 0.8f;
		body.radius = 0.3f;
		CapsuleCollider legs = Make("legs", zombie, 0, -0.15f, 0).AddComponent<CapsuleCollider>();
		legs.height = 0.9f;
		legs.radius = 0.2f;

		ZombieHit hit = zombie.AddComponent<ZombieHit>();
		hit.zombieName = name;
		hit.maxHitPoints = hitPoints;
		hit.killScore = killScore;
		hit.healthBar = healthBar;
		hit.headshotObject = headshot;
		// Copies 0.8 once. Later changes to body.height are not seen here.
		hit.bodyColiderHeight = body.height;
		hit.fullHealthColor = Color.green;
		hit.threeQuarterHealthColor = Color.yellow;
		hit.halfHealthColor = new Color(1, 0.5f, 0);
		hit.quarterHealthColor = Color.red;
		zombie.AddComponent<ZombieMove>().zombieSpeed = speed;
		zombie.AddComponent<ZombieAttack>();
		ZombieVoice voice = zombie.AddComponent<ZombieVoice>();
		// Clip names are built from the prefab name, for example "ZombieNurse hit".
		voice.zombieMoves = Clip(name + " moan", 3);
		voice.zombieHit = Clip(name + " hit", 0.6f);
		voice.zombieDies = Clip(name + " death", 1.5f);
		return zombie;
	}

	/// <summary>The game's heads-up texts, by the names DockSceneControl looks for.</summary>
	private static GameObject GameUI(string name)
	{
		// EndGameLogo starts inactive. The others are active, with LevelLogo showing "Level 1" and
		// fading through TextFadeEffectUI.
		GameObject ui = Make(name);
		UIText("hitpointsText", ui, string.Empty);
		UIText("ammunitionText", ui, string.Empty);
		UIText("Level", ui, "Level 1");
		UIText("Score", ui, "Score: 0");
		Text logo = UIText("LevelLogo", ui, "Level 1");
		logo.material = Mat("level logo");
		logo.gameObject.AddComponent<TextFadeEffectUI>();
		UIText("EndGameLogo", ui, string.Empty).gameObject.SetActive(false);
		UIText("FPS", ui, string.Empty).gameObject.AddComponent<FPSScript>();
		return ui;
	}

	private static IsLookedAt Item(string code, string main, string second, GameObject parent, float x, float y, float z, IsLookedAt.LookTypes type, Material material)
	{
		GameObject g = Make(code, parent, x, y, z);
		// A sphere of radius 0.3 is what the gaze ray must meet to select the item.
		g.AddComponent<SphereCollider>().radius = 0.3f;
		IsLookedAt item = g.AddComponent<IsLookedAt>();
		item.code = code;
		item.mainText = main;
		item.secondText = second;
		item.type = type;
		// Items without a shared material get a new one named after their code. The list always
		// has one entry.
		item.materials = new List<Material> { material ?? Mat(code) };
		item.lookedAtColor = Color.yellow;
		item.notLookedAtColor = new Color(0, 0, 0);
		return item;
	}

	private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var g = new GameObject(name);
		// A null parent leaves the object at the root, so the position set next is in world space.
		// Otherwise it is relative to the parent.
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		// Deactivated last, after the parent and position are set.
		g.SetActive(active);
		return g;
	}

	private static TextMesh Label(string name, GameObject parent, string text, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		TextMesh mesh = Make(name, parent, x, y, z, active).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	private static Text UIText(string name, GameObject parent, string text)
	{
		// Placed at the parent's origin.
		Text t = Make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	private static Material Mat(string name) => new Material { name = name };
	private static Texture Tex(string name) => new Texture { name = name };
	/// <summary>
	/// Samples are the seconds times 44100, truncated, mono. 0.4 s gives 17640 samples, and
	/// AudioClip.Create turns that back into a length of 0.4.
	/// </summary>
	private static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
