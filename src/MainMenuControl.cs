/*
 * Drives the main menu by gaze and by the Cardboard trigger. Each frame Update casts a ray from
 * the head center through the target reticle and shows the texts of the selectable item it hits.
 * TriggerPulled then acts on that item. Start restores the VR mode and music settings from
 * PlayerPrefs, and once per app session it also opens the VR tutorial, loads player data and sets
 * up Play Games sign-in. Update and TriggerPulled share three fields: lastLookedAt (the current
 * item), lookedType (which kind of item may be selected) and openedUI (a panel that blocks gaze
 * until the next trigger press closes it).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class MainMenuControl : MonoBehaviour
{
	public GameObject player;
	public GameObject radio;
	public GameObject mainTextObject;
	public GameObject creditsUI;
	public GameObject VRTutorialUI;
	public GameObject GPGSHintUI;
	public GameObject LoadingUI;
	public GameObject GameStartOptions;
	public GameObject PlayerStats; 
	public GameObject AchievementsObj;
	public Material AchievementsMaterial;
	public Texture AchievementsOn;
	public Texture AchievementsOff;
	public GameObject LeadershipObj;
	public Material LeadershipMaterial;
	public Texture LeadershipOn;
	public Texture LeadershipOff;

	public Material GPGSMaterial;
	public Texture GPGSOn;
	public Texture GPGSOff;


	public GameObject target;
	public GameObject headCenter;

	public Material VRModeMaterial;
	public Texture VMModeOn;
	public Texture VMModeOff;
	public Material MusicMaterial;
	public Texture MusicOn;
	public Texture MusicOff;

	private IsLookedAt lastLookedAt = null;
	/// <summary>
	/// Only items whose IsLookedAt type string equals this value react to gaze. It starts as
	/// Normal, and TriggerPulled moves it to Difficulty or Stats and back again.
	/// </summary>
	private string lookedType=IsLookedAt.LookTypes.Normal.ToString();
	private Text mainText;
	/// <summary>
	/// Set while a panel (tutorial, hint, credits, loading) is shown. Update then skips gaze
	/// handling, and a trigger press only closes the panel.
	/// </summary>
	private GameObject openedUI = null;
	private Cardboard cardboardScript;

	private Vector3 hsNumFirst = new Vector3 (-7.32f, 3.1f, 0f);
	private float hsNameXModif = 1.55f;
	private float hsScoreXModif = 11.66f;
	private float hsNewLineYModif = 0.7f;


	void Start () 
	{
		// Trigger presses arrive through this event instead of being polled in Update.
		Cardboard.SDK.OnTrigger += TriggerPulled;
		mainText = mainTextObject.GetComponent<Text> ();
		cardboardScript = player.GetComponent <Cardboard>();
		// A stored VRMODE of 0 means off and any other value means on. If no key is stored, VR
		// mode starts off and 0 is saved.
		if(PlayerPrefs.HasKey(PrefCodes.VRMODE))
		{
			if (PlayerPrefs.GetInt (PrefCodes.VRMODE) == 0) 
			{
				cardboardScript.VRModeEnabled = false;
			}
			else
			{
				cardboardScript.VRModeEnabled = true;
			}
		}
		else
		{
			cardboardScript.VRModeEnabled = false;
			PlayerPrefs.SetInt (PrefCodes.VRMODE, 0);
		}
		if (cardboardScript.VRModeEnabled) 
		{
			VRModeMaterial.SetTexture("_MainTex", VMModeOn);
		} 
		else 
		{
			VRModeMaterial.SetTexture("_MainTex", VMModeOff);
		}
		// If the MUSIC key is missing it is set to 1, and the material and radio are left as they
		// were.
		if (PlayerPrefs.HasKey(PrefCodes.MUSIC)) 
		{
			if (PlayerPrefs.GetInt (PrefCodes.MUSIC) == 1) 
			{
				MusicMaterial.SetTexture("_MainTex", MusicOn);
				radio.GetComponent<CardboardAudioSource> ().Play();
			}
			else
			{
				MusicMaterial.SetTexture("_MainTex", MusicOff);
				radio.GetComponent<CardboardAudioSource> ().Pause();
			}
		}
		else
		{
			PlayerPrefs.SetInt (PrefCodes.MUSIC, 1);
		}
		// GameStatic.gameStarted outlives scene reloads, so the tutorial, player data load and
		// Play Games setup run once per app session; returning from a game only re-enables the
		// online buttons, and only when signed in.
		if (!GameStatic.gameStarted) 
		{
			openUI (VRTutorialUI);
			CurrentPlayer.control.gamePlayerData = new GamePlayersData();
			CurrentPlayer.control.gamePlayerData.loadPlayerData();
			// This configuration enables saved games and requires Google+. Activate makes Play
			// Games the platform behind the Social calls used later in this class.
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
				.EnableSavedGames().RequireGooglePlus().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();

			// If an earlier session recorded a successful sign-in (GPGSLOGGED 1), sign-in is
			// retried automatically. Otherwise a player is chosen without signing in.
			if(PlayerPrefs.HasKey(PrefCodes.GPGSLOGGED) && PlayerPrefs.GetInt(PrefCodes.GPGSLOGGED) == 1)
			{
				GPGASignIn ();
			}
			else
			{
				CurrentPlayer.control.ChoosePlayer ();
			}
			GameStatic.gameStarted = true;
		}
		else if (GameStatic.GPGSLogged)
		{
			EnableAchievLeader ();
		}
	}

	void Update()
	{
		// While a panel is open, gaze selection is frozen, so the text stays as openUI left it
		// (cleared).
		if (openedUI == null) 
		{
			RaycastHit hit;
			// The direction runs from the head center to the reticle, so the ray follows head
			// rotation. Hits farther than 50 units are ignored.
			Vector3 screenMiddle = target.transform.position - headCenter.transform.position;
			Ray ray = new Ray(headCenter.transform.position, screenMiddle);
			string mainTextString = string.Empty;
			string secondTextString = string.Empty;
			if (Physics.Raycast (ray, out hit, 50)) 
			{
				GameObject hitObject = hit.transform.gameObject;
				IsLookedAt lookScript = hitObject.GetComponentInParent<IsLookedAt>();
				// GetComponentInParent lets a hit on any child collider select the item. Disabled
				// items, and items of another lookedType, count as looking at nothing.
				if (lookScript != null && lookScript.isEnabled && lookScript.type.ToString() == lookedType) 
				{
					// When gaze moves onto a new item, lookedAt() runs once on it and
					// notLookedAt() runs on the previous one. While the same item stays under
					// gaze, getTextOnly() supplies the texts instead.
					if (lastLookedAt == null || (lastLookedAt != null && lastLookedAt != lookScript)) 
					{
						MainMenuLookedTexts lookedTexts = lookScript.lookedAt ();
						mainTextString = lookedTexts.getMainText ();
						secondTextString = lookedTexts.getSecondText ();
						if (lastLookedAt != null) {
							lastLookedAt.notLookedAt ();
						}
						lastLookedAt = lookScript;
					} else 
					{
						MainMenuLookedTexts lookedTexts = lookScript.getTextOnly ();
						mainTextString = lookedTexts.getMainText ();
						secondTextString = lookedTexts.getSecondText ();
					}
					// Some items append live data to the second line: kill counts per zombie type,
					// the current VR and music state, and "out" or "in" for the Play Games button
					// depending on the session sign-in flag.
					switch (lookScript.getCode ()) 
					{
					case "ZMAN":
						secondTextString += CurrentPlayer.control.playerData.getTotalZMKillCount ();
						break;
					case "ZWOMAN":
						secondTextString += CurrentPlayer.control.playerData.getTotalZWKillCount ();
						break;
					case "ZNURSE":
						secondTextString += CurrentPlayer.control.playerData.getTotalZNKillCount ();
						break;
					case "ZWORKER":
						secondTextString += CurrentPlayer.control.playerData.getTotalZCKillCount ();
						break;
					case "VR_MODE":
						if(cardboardScript.VRModeEnabled)
						{
							secondTextString += " on";
						}
						else
						{
							secondTextString += " off";
						}
						break;
					case "MUSIC":
						if (PlayerPrefs.GetInt(PrefCodes.MUSIC) == 1) 
						{
							secondTextString += " on";
						} 
						else
						{
							secondTextString += " off";
						}
						break;
					case "GPGS_LOG":
						if (GameStatic.GPGSLogged)
						{
							secondTextString += "out";
						}
						else
						{
							secondTextString += "in";
						}
						break;
					default:
						break;
					}
				} 
				else
				{
					if (lastLookedAt != null) 
					{
						lastLookedAt.notLookedAt ();
						lastLookedAt = null;
					}
				}
			} 
			else
			{
				if (lastLookedAt != null) 
				{
					lastLookedAt.notLookedAt ();
					lastLookedAt = null;
				}
			}

			// The second line is added only when it is non-empty, so items without one show a
			// single line.
			if (secondTextString != string.Empty) 
			{
				mainTextString += "\n" + secondTextString;
			}
			if (mainText.text != mainTextString) 
			{
				mainText.text = mainTextString;
			}
		}
	}

	private void TriggerPulled ()
	{
		// While a panel is open, any trigger press only closes it and shows the reticle again.
		if (openedUI != null) 
		{
			bool openedVRUI = false;
			if(openedUI == VRTutorialUI)
			{
				openedVRUI = true;
			}
			openedUI.SetActive (false);
			openedUI = null;
			target.SetActive (true);
			if (openedVRUI) 
			{
				// Closing the VR tutorial leads on to the Play Games hint, unless a sign-in is
				// already recorded.
				if(!PlayerPrefs.HasKey(PrefCodes.GPGSLOGGED) || PlayerPrefs.GetInt(PrefCodes.GPGSLOGGED) == 0)
				{
					openUI (GPGSHintUI);
				}
			}

		}
		else
		{
			// With the difficulty or stats submenu active, pulling the trigger while looking at no
			// selectable item closes it and returns to Normal items.
			if(lastLookedAt == null && lookedType == IsLookedAt.LookTypes.Difficulty.ToString())
			{
				lookedType = IsLookedAt.LookTypes.Normal.ToString();
				GameStartOptions.GetComponent<ScaleShow>().close();
			}
			else if(lastLookedAt == null && lookedType == IsLookedAt.LookTypes.Stats.ToString())
			{
				lookedType = IsLookedAt.LookTypes.Normal.ToString();
				PlayerStats.GetComponent<ScaleShow>().close();
			}
			else if (lastLookedAt != null) 
			{
				// The code comes from the item under gaze. Codes not listed here do nothing.
				switch (lastLookedAt.getCode())
				{
					case "QUIT":
					Application.Quit ();
						break;
					case "START":
						lookedType = IsLookedAt.LookTypes.Difficulty.ToString();
						GameStartOptions.GetComponent<ScaleShow>().open();
						break;
					// HARDMODE is 0 for easy, 1 for normal and 2 for realistic. NIGHTMODE is 0 for
					// sun and 1 for moon. Both are written before startGame, so the game scene can
					// read them from PlayerPrefs.
					case "EASY_SUN":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 0);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 0);
						startGame ();
						break;
					case "EASY_MOON":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 0);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 1);
						startGame();
						break;
					case "NORMAL_SUN":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 1);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 0);
						startGame();
						break;
					case "NORMAL_MOON":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 1);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 1);
						startGame();
						break;
					case "REALISTIC_SUN":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 2);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 0);
						startGame();
						break;
					case "REALISTIC_MOON":
						PlayerPrefs.SetInt (PrefCodes.HARDMODE, 2);
						PlayerPrefs.SetInt (PrefCodes.NIGHTMODE, 1);
						startGame();
						break;
					// The VR toggle updates the Cardboard flag, the stored pref and the button
					// texture, then saves PlayerPrefs at once. The music toggle below only sets
					// its key.
					case "VR_MODE":
						if (cardboardScript.VRModeEnabled) 
						{
							cardboardScript.VRModeEnabled = false;
							PlayerPrefs.SetInt (PrefCodes.VRMODE, 0);
							VRModeMaterial.SetTexture("_MainTex", VMModeOff);
						} 
						else 
						{
							cardboardScript.VRModeEnabled = true;
							PlayerPrefs.SetInt (PrefCodes.VRMODE, 1);
							VRModeMaterial.SetTexture("_MainTex", VMModeOn);
						}
						PlayerPrefs.Save ();
						break;
					case "MUSIC":
						if (PlayerPrefs.GetInt (PrefCodes.MUSIC) == 1) 
						{
							PlayerPrefs.SetInt (PrefCodes.MUSIC, 0);
							MusicMaterial.SetTexture("_MainTex", MusicOff);
							radio.GetComponent<CardboardAudioSource> ().Pause();
						} 
						else 
						{
							PlayerPrefs.SetInt (PrefCodes.MUSIC, 1);
							MusicMaterial.SetTexture("_MainTex", MusicOn);
							radio.GetComponent<CardboardAudioSource> ().Play();
						}
						break;
					case "CREDITS":
						openUI(creditsUI);
						break;
					case "STATS":
					// Switching lookedType to Stats restricts gaze to stats items until a trigger
					// press on nothing closes the panel.
					lookedType = IsLookedAt.LookTypes.Stats.ToString();
					PlayerStats.GetComponent<PlayerStats>().loadStats();
					break;
					case "GPGS_LOG":
					// Whether to sign out is decided by the stored flag. Signing out clears that
					// flag and the session flag, shows the off textures and disables the
					// achievements and leaderboard items so gaze skips them.
					if(PlayerPrefs.HasKey(PrefCodes.GPGSLOGGED) && PlayerPrefs.GetInt(PrefCodes.GPGSLOGGED) == 1)
					{
						PlayGamesPlatform.Instance.SignOut();
						PlayerPrefs.SetInt(PrefCodes.GPGSLOGGED, 0);
						GameStatic.GPGSLogged = false;
						GPGSMaterial.SetTexture("_MainTex", GPGSOff);
						AchievementsMaterial.SetTexture("_MainTex", AchievementsOff);
						LeadershipMaterial.SetTexture("_MainTex", LeadershipOff);
						AchievementsObj.GetComponent<IsLookedAt>().isEnabled = false;
						LeadershipObj.GetComponent<IsLookedAt>().isEnabled = false;
					}
					else
					{
						GPGASignIn();
					}
					break;
					case "ACHIEVEMENTS":
					// Achievements and leaderboard open only when the stored sign-in flag is 1.
					// Otherwise the trigger does nothing.
					if(PlayerPrefs.HasKey(PrefCodes.GPGSLOGGED) && PlayerPrefs.GetInt(PrefCodes.GPGSLOGGED) == 1)
					{
						// Manage achievements
						Social.ShowAchievementsUI();
					}
					break;
					case "LEADERSHIP":
						if(PlayerPrefs.HasKey(PrefCodes.GPGSLOGGED) && PlayerPrefs.GetInt(PrefCodes.GPGSLOGGED) == 1)
						{
							PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_HIGHEST");
						}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Records the panel in openedUI, releases the current item, clears the text and hides the
	/// reticle. TriggerPulled reverses the openedUI and reticle changes when the panel closes.
	/// </summary>
	private void openUI(GameObject uiToOpen)
	{
		openedUI = uiToOpen;
		openedUI.SetActive (true);
		if (lastLookedAt != null) {
			lastLookedAt.notLookedAt ();
			lastLookedAt = null;
		}
		mainText.text = string.Empty;
		target.SetActive (false);
	}

	/// <summary>
	/// The loading panel is opened before the asynchronous load of DockScene starts, so it is
	/// showing while the scene loads.
	/// </summary>
	private void startGame()
	{
		GameStartOptions.SetActive(false);
		openUI(LoadingUI);
		SceneManager.LoadSceneAsync("DockScene");
	}

	private void GPGASignIn()
	{
		// On success the callback stores the flag, session state and user id, enables the online
		// buttons and chooses a player. If that player still has the default id, it is linked to
		// the Play Games account and the stats fields are refreshed. Both outcomes call
		// ChoosePlayer, so a player is chosen even when sign-in fails.
		Social.localUser.Authenticate ((bool success) => {
			if (success) 
			{
				PlayerPrefs.SetInt(PrefCodes.GPGSLOGGED, 1);
				GameStatic.GPGSLogged = true;
				PlayerPrefs.SetString(PrefCodes.USERID, Social.localUser.id);
				EnableAchievLeader();
				CurrentPlayer.control.ChoosePlayer ();
				if(CurrentPlayer.control.playerData.getPlayerId() == PrefCodes.DEFAULTPLAYERID)
				{
					CurrentPlayer.control.playerData.connectPlayer(Social.localUser.id, Social.localUser.userName);
					PlayerStats.GetComponent<PlayerStats>().updateFields();
				}
			} else {
				CurrentPlayer.control.ChoosePlayer ();
			}
		});
	}
	/// <summary>
	/// Shows the on textures for the three online buttons and makes the achievements and
	/// leaderboard items selectable. The sign-out branch in TriggerPulled undoes exactly these
	/// steps.
	/// </summary>
	private void EnableAchievLeader()
	{
		GPGSMaterial.SetTexture ("_MainTex", GPGSOn);
		AchievementsMaterial.SetTexture ("_MainTex", AchievementsOn);
		LeadershipMaterial.SetTexture ("_MainTex", LeadershipOn);
		AchievementsObj.GetComponent<IsLookedAt> ().isEnabled = true;
		LeadershipObj.GetComponent<IsLookedAt> ().isEnabled = true;
	}
}
