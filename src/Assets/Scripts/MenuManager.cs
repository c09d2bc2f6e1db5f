/*
 * Runs a main-menu scene built from GUITexture elements, with three more pages (level select,
 * settings, store) that slide in and out over it. Start sizes every element against a 1366x768
 * reference layout and parks it at an off-screen position. It then slides the main menu in and
 * marks locked levels from saved progress. Each frame, Update tests the mouse against every
 * button's screen rect. A hit plays a click and tints the button, then swaps pages (tween the
 * current page back to its parked spots, then Invoke the next page's tween after a short delay),
 * toggles sound, loads a level, or calls into PlayGameServices or gameConfigs. Sound state, the
 * unlocked-level count and the chosen level are kept in PlayerPrefs, so they persist between
 * launches.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour 
{
	/// <summary>
	/// Every GUITexture field is assigned in the Inspector. Start, Update and the tween methods use
	/// them with no null checks, so an unassigned one makes those calls throw.
	/// </summary>
	public GUITexture appleGui,shooterGui;
	public GUITexture dGui;
	public GUITexture playGui, achGui;
	public GUITexture lidGui, moreGui , settGui;
	public GUITexture storeGui;
	public GUITexture levelSelGui;
	/// <summary>
	/// The ten level buttons in order. Their position in this list matches the number CheckLevelBtn
	/// passes to LoadLevel and the lock order used by CheckLocks.
	/// </summary>
	public GUITexture oneGui , twoGui , threeGui,fourGui , fiveGui,sixGui  , sevenGui,eightGUi , nineGui,tenGui;
	public GUITexture moreSLGui, homeSlGui;
	public static bool bgPlaying = false;
	/// <summary>
	/// Counts calls to TweenMenu. Because it is static, the count is shared by all instances and
	/// carries over when the scene is loaded again in the same session.
	/// </summary>
	public static int showedtimes = 0;
	/// <summary>
	/// Texture CheckLocks gives to level buttons above the saved unlocked count.
	/// </summary>
	public Texture lockTexture;
	public Texture unlockTexture;
	/// <summary>
	/// Last button pressed, or null before the first press. ButtonAction restores its tint on the
	/// next mouse release.
	/// </summary>
	private GUITexture currentClickBtn;
	private bool switchClick;
	/// <summary>
	/// Parked positions in GUITexture viewport space, where 0..1 spans the screen, so values such
	/// as -0.5 or 1.5 start an element off-screen; z orders overlapping elements. DeTweenMenu sends
	/// elements back to these same values, so editing one changes both the start point and the hide
	/// target.
	/// </summary>
	private Vector3 appleGuiPos = new Vector3(-0.5f, 1f , 2);
	private Vector3 shooterGuiPos = new Vector3(-0.5f, 0.6f , 2);
	private Vector3 dGuiPos = new Vector3(0.6f, 0.6f  , 2);
	private Vector3 playGuiPos = new Vector3(1.5f, 0.2f , 3);
	private Vector3 achGuiPos = new Vector3(0.6f, -0.5f , 3);
	private Vector3 lidGuiPos = new Vector3(0.26f, -0.5f , 3);
	private Vector3 moreGuiPos = new Vector3(-1.2f, -0.5f , 3);
	private Vector3 settGuiPos = new Vector3(0.04f, 1.5f , 2);
	private Vector3 storeGuiPos = new Vector3(1.2f, -0.5f , 2);
	/// <summary>
	/// defaultColor is the tint restored on release; clickColor is the darker tint shown from press
	/// until release.
	/// </summary>
	private Color defaultColor = new Color (0.5f, 0.5f, 0.5f,0.5f);
	private Color clickColor = new Color (0.15f, 0.15f, 0.15f, 0.416f);
	/// <summary>
	/// Level-select parking. Buttons one to five start right of the screen (x of 1 or more) and six
	/// to ten start left (x of -1 or less). TweenLevelSel slides both rows to the same five x
	/// columns, so the second row enters from the left, mirrored.
	/// </summary>
	private Vector3 levelselGuiPos = new Vector3(0.3f, -1f , 2);
	private Vector3 oneGuiPos = new Vector3(1f, 0.5f , 2);
	private Vector3 twoGuiPos = new Vector3(1.22f, 0.5f , 2);
	private Vector3 threeGuiPos = new Vector3(1.41f, 0.5f , 2);
	private Vector3 fourGuiPos = new Vector3(1.61f, 0.5f , 2);
	private Vector3 fiveGuiPos = new Vector3(1.81f, 0.5f , 2);
	private Vector3 sixGuiPos = new Vector3(-1f, 0.2f , 2);
	private Vector3 sevenGuiPos = new Vector3(-1.22f, 0.2f , 2);
	private Vector3 eightGuiPos = new Vector3(-1.41f, 0.2f , 2);
	private Vector3 nineGuiPos = new Vector3(-1.61f, 0.2f , 2);
	private Vector3 tenGuiPos = new Vector3(-1.81f, 0.2f , 2);
	/// <summary>
	/// Home and more buttons of the level page wait below the screen; TweenLevelSel raises them by
	/// y only.
	/// </summary>
	private Vector3 homeSLGuiPos = new Vector3(0.68f, -1.02f , 2);
	private Vector3 moreSLGuiPos = new Vector3(0.2f, -1.04f , 2);

	//setting
	public GUITexture settTileGui , itsGui , bribeviaGui , presentGui ,moreatStGui,soundOnGui,soundOffGui ,soundP, homeStGui , boardGui;
	//storePage
	public GUITexture storeTitle , boardSTGui ,unlockGui , noadsGui ,  buy1 , buy2 ,homeStoreGui;
	
	/// <summary>
	/// Settings parking. itsGui and presentGui start left at x = -1, bribeviaGui and moreatStGui
	/// start right at x = 1. soundOnGui and soundOffGui share one spot, and soundP is placed on it
	/// too.
	/// </summary>
	private Vector3 settTileGUiPos = new Vector3(0.3f, -1f , 2);
	private Vector3 boardStGuiPos = new Vector3(0.15f, 0.16f , 1);
	private Vector3 itsGuiPos = new Vector3(-1f, 0.5f , 2.5f);
	private Vector3 bribeviaGuiPos = new Vector3(1f, 0.28f , 2.5f);
	private Vector3 presentGuiPos = new Vector3(-1f, 0.27f , 2.5f);
	private Vector3 moreatStGuiPos = new Vector3(1f, 0.2f , 2.5f);
	private Vector3 homeSTGuiPos = new Vector3(0.02f, -1f , 2.5f);
	private Vector3 soundOffGuiPos = new Vector3(0.9f, -1f , 2.5f);
	private Vector3 soundOnGuiPos = new Vector3(0.9f, -1f , 2.5f);

	/// <summary>
	/// Store parking. The title and buy buttons wait below the screen, and homeStoreGui waits left
	/// of it at x = -0.5.
	/// </summary>
	private Vector3 storeTileGUiPos = new Vector3(0.3f, -1f , 3f);
	private Vector3 buy1Pos = new Vector3(0.29f, -1f , 4f);
	private Vector3 buy2Pos = new Vector3(0.586f, -1f , 4f);
	private Vector3 unlockPos = new Vector3(0.24f, 0.12f , 5f);
	private Vector3 noadsPos = new Vector3(0.54f, 0.12f , 5f);
	private  Vector3 homeStorePos = new Vector3(-0.5f, 0.79f , 3f);
	

	/// <summary>
	/// Reference resolution that all pixel sizes passed to GuiTextureSizer are measured against.
	/// </summary>
	float buildTexPageWidth = 1366.0f;
	float buildTexPageHeight = 768.0f;
	
	
	/// <summary>
	/// Awake runs before Start, so the saved sound setting reaches AudioListener before any click
	/// can play. DBg is reset to 0 on every load of this scene.
	/// </summary>
	void Awake () 
	{
		CheckSound ();
		PlayerPrefs.SetInt ("DBg", 0);
	}
	
	/// <summary>
	/// Any saved value other than exactly "On", including a key never written, mutes the listener.
	/// </summary>
	void CheckSound()
	{
		if (PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
	}

	/// <summary>
	/// Sets up every page and then brings in the main menu. Only the main menu tweens in here; the
	/// other pages stay parked until a button asks for them.
	/// </summary>
	void Start () 
	{
		// Invoke delays and iTween motion both run on scaled time. If timeScale arrived here at 0,
		// no page transition or delayed call would ever advance.
		Time.timeScale = 1f;
		
		// SoundP reads 0 until it is first written, so only the first launch forces sound on.
		// Traced: on first launch Awake mutes, because "Sound" is unset, and then this block sets
		// it to "On" and volume 1. Later launches keep whatever the player chose.
		if (PlayerPrefs.GetInt ("SoundP") == 0) {
			Debug.Log ("SoundOn");
			PlayerPrefs.SetString ("Sound", "On");
			PlayerPrefs.SetInt ("SoundP", 1);
			AudioListener.volume = 1;
		}


		// Sizes are the art's pixel sizes at 1366x768, scaled to the current screen.
		GuiTextureSizer ( appleGui , 379f , 179f);
		GuiTextureSizer ( shooterGui , 533f , 175f);
		GuiTextureSizer ( dGui , 164f , 161f);
		GuiTextureSizer ( playGui , 316f , 348f);
		GuiTextureSizer ( achGui , 145f , 170f);
		GuiTextureSizer ( lidGui , 159f , 159f);
		GuiTextureSizer ( moreGui , 170f , 176f);
		GuiTextureSizer ( settGui , 174f , 172f);
		GuiTextureSizer ( storeGui , 156f , 154f);
		
		// Place each menu element at its parked spot so TweenMenu always slides in from the same
		// place.
		appleGui.transform.position = appleGuiPos;
		shooterGui.transform.position = shooterGuiPos;
		dGui.transform.position = dGuiPos;
		playGui.transform.position = playGuiPos;
		achGui.transform.position = achGuiPos;
		lidGui.transform.position = lidGuiPos;
		moreGui.transform.position = moreGuiPos;
		settGui.transform.position = settGuiPos;
		storeGui.transform.position = storeGuiPos;

		// The other pages are sized and parked now, so their first tween-in starts from a known
		// off-screen point.
		SetLevelSelection ();
		SetSettingPage ();
		SetStorePage ();
		
		TweenMenu ();
		CheckLocks ();
	}
	/// <summary>
	/// Gives lockTexture to buttons two to ten, the same result as cases 0 and 1 of CheckLocks;
	/// button one is left as it is.
	/// </summary>
	void SetLockToAll () 
	{
		
		twoGui.texture = lockTexture;
		threeGui.texture = lockTexture;
		fourGui.texture = lockTexture;
		fiveGui.texture = lockTexture;
		sixGui.texture = lockTexture;
		sevenGui.texture = lockTexture;
		eightGUi.texture = lockTexture;
		nineGui.texture = lockTexture;
		tenGui.texture = lockTexture;
		


	}
	/// <summary>
	/// For a saved count N, buttons 1..N keep their Inspector texture and buttons N+1..10 get
	/// lockTexture. For example, N = 3 locks four through ten. Values above 10 or below 0 match no
	/// case and lock nothing. This only changes the look; LoadLevel does its own comparison against
	/// the same key.
	/// </summary>
	void CheckLocks()
	{
		Debug.Log(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		switch (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) 
		{
		// A count that was never saved reads 0. It is shown like 1 and written back as 1, so
		// LoadLevel lets level one start.
		case 0:
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked , 1);
				twoGui.texture = lockTexture;
				threeGui.texture = lockTexture;
				fourGui.texture = lockTexture;
				fiveGui.texture = lockTexture;
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
			break;
			case 1:
				twoGui.texture = lockTexture;
				threeGui.texture = lockTexture;
				fourGui.texture = lockTexture;
				fiveGui.texture = lockTexture;
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
			break;
			case 2:
				threeGui.texture = lockTexture;
				fourGui.texture = lockTexture;
				fiveGui.texture = lockTexture;
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
			break;
			case 3:
				fourGui.texture = lockTexture;
				fiveGui.texture = lockTexture;
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
			break;
				case 4:
				fiveGui.texture = lockTexture;
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
				break;
			case 5:
				sixGui.texture = lockTexture;
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
				break;
			case 6:
				sevenGui.texture = lockTexture;
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
				break;
			case 7:
				eightGUi.texture = lockTexture;
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
				break;
			case 8:
				nineGui.texture = lockTexture;
				tenGui.texture = lockTexture;
				break;
			case 9:
				tenGui.texture = lockTexture;
				break;
			case 10:
				break;
		}
	}
	

	/// <summary>
	/// Input is polled once per frame, not through events.
	/// </summary>
	void Update () 
	{
		ButtonAction ();
		
	}
	/// <summary>
	/// Each check is a separate if, so one press over overlapping rects fires every matching button
	/// in that frame. GetMouseButtonDown is true only on the frame of the press, so holding the
	/// button does not repeat the action. The release check comes first and resets only the last
	/// pressed button's tint.
	/// </summary>
	void ButtonAction()
	{
		if (Input.GetMouseButtonUp (0)) 
		{
			if(currentClickBtn != null)
				currentClickBtn.color = defaultColor;
		}
		// Timing: DeTweenMenu's last tween (storeGui) starts at 0.45 s and runs 0.1 s, so the menu
		// is gone at about 0.55 s. TweenLevelSel is invoked at 0.5 s and adds its own 0.1 s delay,
		// so the level page starts moving at 0.6 s.
		if (playGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			// Loads the "Click" clip from Resources on every press and plays it at the camera
			// tagged MainCamera. Without such a camera, FindWithTag returns null and reading its
			// transform throws.
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			playGui.color = clickColor;
			currentClickBtn = playGui;
			DeTweenMenu();
			Invoke ("TweenLevelSel", 0.5f);
		}
		// Going home waits only 0.25 s. Each return runs TweenMenu again, which increments
		// showedtimes and schedules MenuAds once more.
		if (homeSlGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			homeSlGui.color = clickColor;
			currentClickBtn = homeSlGui;
			DeTweenLevelSel();
			Invoke ("TweenMenu", 0.25f);
		}

		if (homeStGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			homeStGui.color = clickColor;
			currentClickBtn = homeStGui;
			DeTweenSetting();
			Invoke ("TweenMenu", 0.25f);
		}

		if (homeStoreGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			homeStoreGui.color = clickColor;
			currentClickBtn = homeStoreGui;
			DeTweenStorePage();
			Invoke ("TweenMenu", 0.25f);
		}

		// Settings and store wait 0.4 s, a little shorter than the level page's 0.5 s, for the
		// menu to clear.
		if (settGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			settGui.color = clickColor;
			currentClickBtn = settGui;
			DeTweenMenu();
			Invoke ("TweenSetting", 0.4f);
		}

		if (storeGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			storeGui.color = clickColor;
			currentClickBtn = storeGui;
			DeTweenMenu();
			Invoke ("TweenStorePage", 0.4f);
		}

		// The sound button flips the saved state through SwitchSound, which also swaps its icon.
		if (soundP.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0))
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			soundP.color = clickColor;
			currentClickBtn = soundP;
			switchClick = true;
			SwitchSound();
		}
		// Level, leaderboard, achievement and more-games buttons are tested in the same frame,
		// after the page buttons above.
		CheckLevelBtn ();
	}

	void CheckLevelBtn()
	{
		// Each button passes its own number. LoadLevel ignores locked levels, but the click sound
		// and tint happen before that check, so a locked button still reacts.
		if (oneGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			oneGui.color = clickColor;
			currentClickBtn = oneGui;
			LoadLevel (1);
		}
		if (twoGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			twoGui.color = clickColor;
			currentClickBtn = twoGui;
			LoadLevel (2);
		}
		if (threeGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			threeGui.color = clickColor;
			currentClickBtn = threeGui;
			LoadLevel (3);
		}
		if (fourGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			fourGui.color = clickColor;
			currentClickBtn = fourGui;
			LoadLevel (4);
		}
		if (fiveGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			fiveGui.color = clickColor;
			currentClickBtn = fiveGui;
			LoadLevel (5);
		}
		if (sixGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			sixGui.color = clickColor;
			currentClickBtn = sixGui;
			LoadLevel (6);
		}
		if (sevenGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			sevenGui.color = clickColor;
			currentClickBtn = sevenGui;
			LoadLevel (7);
		}
		if (eightGUi.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			eightGUi.color = clickColor;
			currentClickBtn = eightGUi;
			LoadLevel (8);
		}
		if (nineGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			nineGui.color = clickColor;
			currentClickBtn = nineGui;
			LoadLevel (9);
		}
		if (tenGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			tenGui.color = clickColor;
			currentClickBtn = tenGui;
			LoadLevel (10);
		}


		// When signed out, a press only starts authentication. The player has to press again after
		// signing in to see the all-time board for GSConfig.LB_1.
		if (lidGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log("At Leadboard");
			if (!PlayGameServices.isSignedIn ()) 
			{
				PlayGameServices.authenticate ();
			} 
			else 
			{
				PlayGameServices.showLeaderboard (GSConfig.LB_1 , GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
			}
		}

		if (achGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("Click") as AudioClip,GameObject.FindWithTag ("MainCamera").transform.position);
			Debug.Log("At Ach");
			if (!PlayGameServices.isSignedIn ()) 
			{
				PlayGameServices.authenticate ();
			} 
			else 
			{
				PlayGameServices.showAchievements ();
			}
		}

		// Each of the three pages has its own more-games button (menu, level select, settings),
		// and all three make the same call.
		if (moreGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log("More Game");
			gameConfigs.moreGames();
		}

		if (moreSLGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log("More Game");
			gameConfigs.moreGames();
		}
		if (moreatStGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log("More Game");
			gameConfigs.moreGames();
		}


	}
	/// <summary>
	/// Only levels up to the saved unlocked count load. For example, with 3 unlocked, level 4
	/// returns here; level 2 stores "Level" = 2 and loads the "InGame" scene, which must be in the
	/// build settings.
	/// </summary>
	void LoadLevel(int levelNo)
	{
		if (levelNo > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			return;
		PlayerPrefs.SetInt ("Level", levelNo);
		Application.LoadLevel ("InGame");
	}

	/// <summary>
	/// Toggles between "On" and "Off" and updates the pref, the listener volume and the soundP icon
	/// together. Any saved value other than "On" counts as off, so the next press turns sound on.
	/// </summary>
	void SwitchSound()
	{
		if (PlayerPrefs.GetString("Sound") != "On")
		{
			soundP.color = clickColor;
			currentClickBtn = soundP;
			soundP.texture = soundOnGui.texture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume = 1;
		}
		else
		{
			soundP.color = clickColor;
			currentClickBtn = soundP;
			
			AudioListener.volume = 0;
			
			soundP.texture = soundOffGui.texture;
			PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off");
		}
	}
	/// <summary>
	/// Slides menu elements from their parked spots with staggered delays from 0.1 s to 0.45 s.
	/// Only the axes named in each hash move; for example, shooterGui changes x only and keeps its
	/// parked y of 0.6. dGui fades to alpha 1 and scales to 0 over 0.4 s.
	/// </summary>
	void TweenMenu()
	{
		showedtimes++;
		iTween.MoveTo (appleGui.gameObject, iTween.Hash ("x", 0.35f,"y", 0.75,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (shooterGui.gameObject, iTween.Hash ("x", 0.22f,"time", 0.1, "delay", 0.23,"easetype", "spring"));
		iTween.FadeTo (dGui.gameObject, iTween.Hash ("alpha", 1,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		iTween.ScaleTo (dGui.gameObject, iTween.Hash ("x", 0,"y", 0,"time", 0.4, "delay", 0.35, "easetype", "spring"));
		iTween.MoveTo (playGui.gameObject, iTween.Hash ("x", 0.36 ,"time", 0.1, "delay", 0.3,"easetype", "spring"));
		iTween.MoveTo (achGui.gameObject, iTween.Hash ("y", 0 ,"time", 0.1, "delay", 0.3,"easetype", "spring"));
		iTween.MoveTo (lidGui.gameObject, iTween.Hash ("y", 0 ,"time", 0.1, "delay", 0.33,"easetype", "spring"));
		iTween.MoveTo (moreGui.gameObject, iTween.Hash ("x", 0.04 ,"y", 0,"time", 0.1, "delay", 0.36,"easetype", "spring"));
		iTween.MoveTo (settGui.gameObject, iTween.Hash ("y", 0.77 ,"time", 0.1, "delay", 0.39,"easetype", "spring"));
		iTween.MoveTo (storeGui.gameObject, iTween.Hash ("x", 0.8f , "y", 0,"time", 0.1, "delay", 0.45,"easetype", "spring"));
		// MenuAds runs 0.6 s after each showing of the menu, once every element's delay has
		// started.
		Invoke ("MenuAds" , 0.6f);
	}
	/// <summary>
	/// Does nothing when gameConfigs.mee tests false. Otherwise it passes the menu page id and the
	/// saved "Level", which reads 0 if no level has been chosen yet.
	/// </summary>
	void MenuAds()
	{
		Debug.Log ("Add Showing In Menu");
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (LoadXML.MENU_page, PlayerPrefs.GetInt ("Level"));
			print ("runActions in menu");
		}
	}
	/// <summary>
	/// Mirrors TweenMenu with the same delays and easing, but targets the parked values. moreGui
	/// and storeGui are sent to y 0, so they leave along x only. dGui fades out and scales to 0.5.
	/// </summary>
	void DeTweenMenu()
	{
		iTween.MoveTo (appleGui.gameObject, iTween.Hash ("x", appleGuiPos.x ,"y",  appleGuiPos.y,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (shooterGui.gameObject, iTween.Hash ("x", shooterGuiPos.x ,"time", 0.1, "delay", 0.23,"easetype", "spring"));
		iTween.FadeTo (dGui.gameObject, iTween.Hash ("alpha", 0,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		iTween.ScaleTo (dGui.gameObject, iTween.Hash ("x", 0.5,"y", 0.5,"time", 0.4, "delay", 0.35, "easetype", "spring"));
		iTween.MoveTo (playGui.gameObject, iTween.Hash ("x", playGuiPos.x ,"time", 0.1, "delay", 0.3,"easetype", "spring"));
		iTween.MoveTo (achGui.gameObject, iTween.Hash ("y", achGuiPos.y ,"time", 0.1, "delay", 0.3,"easetype", "spring"));
		iTween.MoveTo (lidGui.gameObject, iTween.Hash ("y", lidGuiPos.y ,"time", 0.1, "delay", 0.33,"easetype", "spring"));
		iTween.MoveTo (moreGui.gameObject, iTween.Hash ("x", moreGuiPos.x ,"y", 0,"time", 0.1, "delay", 0.36,"easetype", "spring"));
		iTween.MoveTo (settGui.gameObject, iTween.Hash ("y", settGuiPos.y ,"time", 0.1, "delay", 0.39,"easetype", "spring"));
		iTween.MoveTo (storeGui.gameObject, iTween.Hash ("x", storeGuiPos.x ,"y", 0, "time", 0.1, "delay", 0.45,"easetype", "spring"));
	}
	/// <summary>
	/// All ten level buttons share one 230x147 size, so the two rows line up in the columns
	/// TweenLevelSel uses.
	/// </summary>
	void SetLevelSelection()
	{

		GuiTextureSizer ( levelSelGui , 548f , 238f);
		GuiTextureSizer ( oneGui , 230f , 147f);
		GuiTextureSizer ( twoGui , 230f , 147f);
		GuiTextureSizer ( threeGui , 230f , 147f);
		GuiTextureSizer ( fourGui , 230f , 147f);
		GuiTextureSizer ( fiveGui , 230f , 147f);
		GuiTextureSizer ( sixGui , 230f , 147f);
		GuiTextureSizer ( sevenGui , 230f , 147f);
		GuiTextureSizer ( eightGUi , 230f , 147f);
		GuiTextureSizer ( nineGui , 230f , 147f);
		GuiTextureSizer ( tenGui , 230f , 147f);
		GuiTextureSizer ( moreSLGui , 170f , 176f);
		GuiTextureSizer ( homeSlGui , 155f , 151f);


		levelSelGui.transform.position = levelselGuiPos;
		oneGui.transform.position = oneGuiPos;
		twoGui.transform.position = twoGuiPos;
		threeGui.transform.position = threeGuiPos;
		fourGui.transform.position = fourGuiPos;
		fiveGui.transform.position = fiveGuiPos;
		sixGui.transform.position = sixGuiPos;
		sevenGui.transform.position = sevenGuiPos;
		eightGUi.transform.position = eightGuiPos;
		nineGui.transform.position = nineGuiPos;
		tenGui.transform.position = tenGuiPos;
		moreSLGui.transform.position = moreSLGuiPos;
		homeSlGui.transform.position = homeSLGuiPos;

	}
	/// <summary>
	/// Every element starts at 0.1 s and runs 0.2 s, so the page arrives as one block. Both rows
	/// use x columns 0.02, 0.22, 0.41, 0.61 and 0.81 and keep their parked y of 0.5 and 0.2.
	/// </summary>
	void TweenLevelSel(){
		iTween.MoveTo (levelSelGui.gameObject, iTween.Hash ("y", 0.68 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (oneGui.gameObject, iTween.Hash ("x", 0.02 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (twoGui.gameObject, iTween.Hash ("x", 0.22 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (threeGui.gameObject, iTween.Hash ("x", 0.41 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (fourGui.gameObject, iTween.Hash ("x", 0.61 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (fiveGui.gameObject, iTween.Hash ("x", 0.81 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (sixGui.gameObject, iTween.Hash ("x", 0.02 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (sevenGui.gameObject, iTween.Hash ("x", 0.22 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (eightGUi.gameObject, iTween.Hash ("x", 0.41 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (nineGui.gameObject, iTween.Hash ("x", 0.61 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (tenGui.gameObject, iTween.Hash ("x", 0.81 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));

		iTween.MoveTo (homeSlGui.gameObject, iTween.Hash ("y", -0.02 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (moreSLGui.gameObject, iTween.Hash ("y", -0.04 ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
	}
	/// <summary>
	/// Sends each level-page element back to its parked coordinate on the one axis TweenLevelSel
	/// moved.
	/// </summary>
	void DeTweenLevelSel()
	{
		iTween.MoveTo (levelSelGui.gameObject, iTween.Hash ("y", levelselGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (oneGui.gameObject, iTween.Hash ("x", oneGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (twoGui.gameObject, iTween.Hash ("x", twoGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (threeGui.gameObject, iTween.Hash ("x", threeGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (fourGui.gameObject, iTween.Hash ("x", fourGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (fiveGui.gameObject, iTween.Hash ("x", fiveGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (sixGui.gameObject, iTween.Hash ("x", sixGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (sevenGui.gameObject, iTween.Hash ("x", sevenGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (eightGUi.gameObject, iTween.Hash ("x", eightGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (nineGui.gameObject, iTween.Hash ("x", nineGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (tenGui.gameObject, iTween.Hash ("x", tenGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));

		iTween.MoveTo (homeSlGui.gameObject, iTween.Hash ("y", homeSLGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (moreSLGui.gameObject, iTween.Hash ("y", moreSLGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
	}
	/// <summary>
	/// soundP takes the texture of soundOnGui or soundOffGui according to the saved state, so the
	/// icon matches the sound setting each time the scene loads. soundOnGui and soundOffGui serve
	/// as texture sources here.
	/// </summary>
	void SetSettingPage()
	{
		GuiTextureSizer ( settTileGui , 509f , 220f);
		GuiTextureSizer ( itsGui , 128f , 76f);
		GuiTextureSizer ( presentGui , 264f , 77f);
		GuiTextureSizer ( bribeviaGui , 678f , 229.5f);
		GuiTextureSizer ( moreatStGui , 499f , 77f);
		GuiTextureSizer ( boardGui , 944f , 474f);
		GuiTextureSizer ( homeStGui , 155f , 151f);
		GuiTextureSizer ( soundOnGui , 109f , 118f);
		GuiTextureSizer ( soundOffGui , 109f , 118f);
		GuiTextureSizer ( soundP , 109f , 118f);
		
		settTileGui.transform.position = settTileGUiPos;

		boardGui.transform.position = boardStGuiPos;
		itsGui.transform.position = itsGuiPos;
		moreatStGui.transform.position = moreatStGuiPos;
		bribeviaGui.transform.position = bribeviaGuiPos;
		presentGui.transform.position = presentGuiPos;
		homeStGui.transform.position = homeSTGuiPos;
		soundOnGui.transform.position = soundOnGuiPos;
		soundOffGui.transform.position = soundOffGuiPos;
		soundP.transform.position = soundOnGuiPos;
		soundP.texture = (PlayerPrefs.GetString("Sound") != "On") ? soundOffGui.texture : soundOnGui.texture;
		
	}
	/// <summary>
	/// boardGui is not parked off-screen; it is shown by fading to alpha 1 and hidden by fading to
	/// 0. The store page uses the same board. The other settings elements come in with delays
	/// stepping from 0.1 s to 0.32 s.
	/// </summary>
	void TweenSetting()
	{
		iTween.FadeTo (boardGui.gameObject, iTween.Hash ("alpha", 1,"time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (settTileGui.gameObject, iTween.Hash ("y",0.68,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (homeStGui.gameObject, iTween.Hash ("y",-0.01,"time", 0.2, "delay", 0.15, "easetype", "easeInBack"));
		iTween.MoveTo (soundP.gameObject, iTween.Hash ("y",0.015,"time", 0.2, "delay", 0.2, "easetype", "easeInBack"));
		iTween.MoveTo (itsGui.gameObject, iTween.Hash ("x", 0.45,"time", 0.2, "delay", 0.23, "easetype", "easeInBack"));
		iTween.MoveTo (bribeviaGui.gameObject, iTween.Hash ("x", 0.27,"time", 0.2, "delay", 0.26, "easetype", "easeInBack"));
		iTween.MoveTo (presentGui.gameObject, iTween.Hash ("x", 0.4 ,"time", 0.2, "delay", 0.29, "easetype", "easeInBack"));
		iTween.MoveTo (moreatStGui.gameObject, iTween.Hash ("x", 0.31 ,"time", 0.2, "delay", 0.32, "easetype", "easeInBack"));
	}
	/// <summary>
	/// Every element leaves at a 0.1 s delay except the board fade at 0.2 s, so the page clears
	/// faster than it arrived.
	/// </summary>
	void DeTweenSetting()
	{
		iTween.MoveTo (settTileGui.gameObject, iTween.Hash ("y",levelselGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.FadeTo (boardGui.gameObject, iTween.Hash ("alpha", 0,"time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (homeStGui.gameObject, iTween.Hash ("y",homeSTGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (soundP.gameObject, iTween.Hash ("y",soundOnGuiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (itsGui.gameObject, iTween.Hash ("x", itsGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (bribeviaGui.gameObject, iTween.Hash ("x",bribeviaGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (presentGui.gameObject, iTween.Hash ("x", presentGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (moreatStGui.gameObject, iTween.Hash ("x", moreatStGuiPos.x ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
	}
	/// <summary>
	/// boardGui is not sized here. The store reuses the board that SetSettingPage sized, and Start
	/// calls SetSettingPage first.
	/// </summary>
	void SetStorePage()
	{
		GuiTextureSizer ( storeTitle , 509f , 220f);
		GuiTextureSizer ( unlockGui , 312f , 421f);
		GuiTextureSizer ( noadsGui , 300f , 421f);

		GuiTextureSizer ( buy1 , 170f , 92f);
		GuiTextureSizer ( buy2 , 170f , 92f);
		
		GuiTextureSizer ( homeStoreGui , 155f , 151f);
		
		storeTitle.transform.position = storeTileGUiPos;
		unlockGui.transform.position = unlockPos;
		noadsGui.transform.position = noadsPos;
		
		buy1.transform.position = buy1Pos;
		buy2.transform.position = buy2Pos;
		
		homeStoreGui.transform.position = homeStorePos;
		
		
	}
	/// <summary>
	/// The buy buttons rise from y -1 to 0.02 and homeStoreGui slides from x -0.5 to 0.02.
	/// unlockGui and noadsGui fade to alpha 1 and scale to 0 after 0.35 s.
	/// </summary>
	void TweenStorePage()
	{
		iTween.FadeTo (boardGui.gameObject, iTween.Hash ("alpha", 1,"time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (storeTitle.gameObject, iTween.Hash ("y",0.68,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		
		iTween.FadeTo (unlockGui.gameObject, iTween.Hash ("alpha", 1,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		iTween.ScaleTo (unlockGui.gameObject, iTween.Hash ("x", 0,"y", 0,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		
		iTween.FadeTo (noadsGui.gameObject, iTween.Hash ("alpha", 1,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		iTween.ScaleTo (noadsGui.gameObject, iTween.Hash ("x", 0,"y", 0,"time", 0.1, "delay", 0.35, "easetype", "spring"));
		iTween.MoveTo (homeStoreGui.gameObject, iTween.Hash ("x", 0.02f,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		
		iTween.MoveTo (buy1.gameObject, iTween.Hash ("y", 0.02f ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (buy2.gameObject, iTween.Hash ("y", 0.02f ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		
	}
	/// <summary>
	/// Reverses TweenStorePage to the store parking values. The unlock and no-ads panels fade out
	/// and scale to 0.5 at 0.25 s, and the board fades at 0.2 s.
	/// </summary>
	void DeTweenStorePage()
	{
		iTween.FadeTo (boardGui.gameObject, iTween.Hash ("alpha", 0,"time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo (storeTitle.gameObject, iTween.Hash ("y",storeTileGUiPos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		
		iTween.FadeTo (unlockGui.gameObject, iTween.Hash ("alpha", 0,"time", 0.1, "delay", 0.25, "easetype", "spring"));
		iTween.ScaleTo (unlockGui.gameObject, iTween.Hash ("x", 0.5,"y", 0.5,"time", 0.1, "delay", 0.25, "easetype", "spring"));
		
		iTween.FadeTo (noadsGui.gameObject, iTween.Hash ("alpha", 0,"time", 0.1, "delay", 0.25, "easetype", "spring"));
		iTween.ScaleTo (noadsGui.gameObject, iTween.Hash ("x", 0.5,"y", 0.5,"time", 0.1, "delay", 0.25, "easetype", "spring"));
		
		iTween.MoveTo (buy1.gameObject, iTween.Hash ("y", buy1Pos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (buy2.gameObject, iTween.Hash ("y", buy2Pos.y ,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		iTween.MoveTo (homeStoreGui.gameObject, iTween.Hash ("x", homeStorePos.x,"time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
		
	}
	
	/// <summary>
	/// Scales a size measured at 1366x768 to the current screen, with width and height scaled
	/// separately. For example, appleGui's 379x179 on a 1920x1080 screen gives 1920*379/1366 ≈
	/// 532.7 by 1080*179/768 ≈ 251.7 pixels. The inset starts at 0,0, so the image extends right
	/// and up from its transform position. On screens not shaped like 1366x768 the art is
	/// stretched.
	/// </summary>
	void GuiTextureSizer (GUITexture guitexture , float textureWidth , float textureHeight) {
		guitexture.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth) , Screen.height *(textureHeight / buildTexPageHeight));
	}
}
