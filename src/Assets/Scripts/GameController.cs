/*
 * Runs one archery level. Start reads the level number from PlayerPrefs, resets the static state
 * shared with StatusCheck and other scripts, sets the level's arrow and time budget and lays out
 * the GUI. Each unpaused frame, Update runs the aiming, camera, firing, reload, arrow-turning and
 * timer steps in a fixed order. When paused, it only handles taps on the help popup and the pause
 * buttons. Releasing a drag while the bow animator is in its ready state spawns a physics arrow. A
 * frame countdown then readies the next arrow, and running out of arrows sends a fail message to
 * the GameManager object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Update checks this first: while it is true, none of the aiming, firing or timer steps run.
	/// </summary>
	public static bool gamePaused = false;
	/// <summary>
	/// Scale applied to the unit shot direction when the arrow is launched with AddForce.
	/// </summary>
	public static int bowStrength = 4000;
	/// <summary>
	/// Arrows left. Start sets it per level, throwArrow decrements it each time it readies a new
	/// arrow, and CheckLevelFail compares it with zero.
	/// </summary>
	public static int totalArrows = 0;
	/// <summary>
	/// Seconds allowed for the level. displayTime counts down from it, and StatusCheck uses it to
	/// work out the bonus.
	/// </summary>
	public static int time_to_complete = 0;
	
	
	/// <summary>
	/// Fired arrows. PointArrowDirection destroys the oldest whenever more than one is held, and at
	/// most one is added per frame, so after that step the list holds at most the newest arrow.
	/// </summary>
	public static List<GameObject> Arrows =  new List<GameObject>(10);
	/// <summary>
	/// Frames left before the next arrow is readied. It is set to 150 on release and decremented
	/// once per unpaused frame by throwArrow.
	/// </summary>
	public static int nextCounter=150;
	public static bool releasedArrow = false;
	/// <summary>
	/// timer is whole seconds elapsed while unpaused, startTime is the last sampled Time.time in
	/// whole seconds, and revtime is the seconds remaining shown on screen.
	/// </summary>
	public static int timer = 0;
	public static int startTime = 0;
	public static int revtime = 0;
	
	private bool scroller;
	public GameObject mainAim;
	public static GameObject arrow;
	public static GameObject shootArrow;
	private GameObject targetObject;
	private Animator anim;
	public static GameObject bowArr;
	private Animator handAnim;
	
	public static int currentLevel;
	 
	/// <summary>
	/// Hash of the bow animator state in which a release counts as a shot rather than a wrong shot.
	/// </summary>
	private int readyArrowHash;
	/// <summary>
	/// Hit counters for the current level. Start resets them and StatusCheck reads them.
	/// </summary>
	public static int num_targets =0;
	public static int num_jars = 0;
	public static int num_targets_score = 0;

	/// <summary>
	/// StatusCheck sets LEVELCOMPLETE. While either flag is true, aiming presses and pause-menu
	/// taps are ignored.
	/// </summary>
	public static bool LEVELCOMPLETE = false;
	public static bool LEVELFAIL = false;
	
	public static bool bonuslevel = false;
	
	/// <summary>
	/// Level number that the reset button reloads, as the scene "level" + leveltoload.
	/// </summary>
	public static int leveltoload = 1;
	
	private GUITexture pauseButton;
	private GUITexture pauseScreenBg;
	private GUITexture arrowcountimg;
	private GUITexture timebackground;
	private GUIText timertext;
	private GUIText arrowcount;
	private GUITexture closebtn;
	private GUITexture homebtn;
	private GUITexture resetbtn;
	private GUITexture moregamesbtn;
	private GUITexture blackbg;
	
	private int levelno;
	/// <summary>
	/// Position the aim object eases toward. Drags add to it, and restrictBoundaries can reset it.
	/// </summary>
	private Vector3 finalpos;
	public static int score;
	public static int totalscore = 0;
	public static int bonusscore = 0;
	
	private GUITexture helppopup;
	private bool nextpop;
	
	private soundcontroller sc;
	private soundcontrollerBG bgs;
	public static bool mute;
	
	public static int moneyavailable=0;
	public static int coinsearned = 0;
	/// <summary>
	/// Start does not reset this, so once the level 1 help popup is dismissed it stays dismissed on
	/// later loads for as long as the static lives.
	/// </summary>
	public static bool helprun = false;
	public Transform LookAts;
	/// <summary>
	/// Multiplier on horizontal drag when it is applied to the aim's z movement. Its sign decides
	/// which way a drag moves the aim.
	/// </summary>
	public float valSign;
	/// <summary>
	/// Camera position captured in Start. The camera snaps back to it on each reload, and
	/// restrictBoundaries measures its limits from it.
	/// </summary>
	private Vector3 cameraPos=new Vector3(0,0,0);
	private Vector3 init=new Vector3(0,0,0);
	private Vector3 diff=new Vector3(0,0,0);   
	/// <summary>
	/// Starting position of LookAts, the centre of the range RestrictBound allows.
	/// </summary>
	private Vector3 pos;
	public Vector3 mAxval;
	private bool arrowReady = true;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector2 checkPressPos;
	/// <summary>
	/// Stays 0 until ScrollMe records an anchor for the current gesture, and is reset on mouse
	/// release.
	/// </summary>
	private int count =0;
	public float MaxY;
	private Vector3 temp=new Vector3(0,0,0);
	/// <summary>
	/// Set by CheckLevelFail. Once true, directionController stops handling input for the rest of
	/// the level.
	/// </summary>
	private bool levelFail;

	
	
	// Use this for initialization
	void Start ()
	{
		sc = GameObject.Find ("soundclipps").GetComponent<soundcontroller>();
		bgs = GameObject.Find ("soundbg").GetComponent<soundcontrollerBG>();
		pos = LookAts.transform.position;
		
		// These statics outlive scene loads, so every level start clears them.
		bonusscore = 0;
		score = 0;
		coinsearned = 0;
		
		bonuslevel = false;
		startTime = 0;
		timer= 0;
	
		currentLevel = PlayerPrefs.GetInt("Level");
		levelno = currentLevel;
		leveltoload = levelno;
		bgs.playBGSound();
		gamePaused=false;
		LEVELCOMPLETE = false;
		LEVELFAIL = false;
		num_targets = 0;
		num_targets_score = 0;
		num_jars = 0;
		// A level outside 1 to 15 matches no case and keeps totalArrows and time_to_complete from
		// the previous level. Level 12 is the only one that sets bonuslevel.
		switch(PlayerPrefs.GetInt("Level"))
		{
			case 1: totalArrows = 3;
				time_to_complete = 50;
				break;
			case 2: totalArrows = 4;
				time_to_complete = 80;
				break;
			case 3: totalArrows = 4;
				time_to_complete = 90;
				break;
			case 4: totalArrows = 4;
				time_to_complete = 50;
				break;
			case 5: totalArrows = 4;
				time_to_complete = 80;
				break;
			case 6: totalArrows = 5;
				time_to_complete = 100;
				break;
			case 7: totalArrows = 7;
				time_to_complete = 120;
				break;
			case 8: totalArrows = 7;
				time_to_complete = 50;
				break;
			case 9: totalArrows = 9;
				time_to_complete = 120;
				break;
			case 10: totalArrows = 15;
				time_to_complete = 90;
				break;
			case 11: totalArrows = 8;
				time_to_complete = 80;
				break;
			case 12: totalArrows = 50;
				time_to_complete = 50;
				bonuslevel = true;
				break;
			case 13: totalArrows = 12;
				time_to_complete = 80;
				break;
			case 14: totalArrows = 15;
				time_to_complete = 100;
				break;
			case 15: totalArrows = 15;
				time_to_complete = 100;
				break;				
		}
		
		StartCoroutine("bowswitcher");
		
		// Starts the whole-second clock that displayTime advances from.
		startTime = (int)Time.time;
		Input.multiTouchEnabled = false;
		// The aim starts at the camera position offset by mAxval, and finalpos is set to match it
		// so there is no easing at first.
		mainAim.transform.position = Camera.main.transform.position + mAxval;
		finalpos = mainAim.transform.position;
		
		
		arrow =  GameObject.Find("arr");
		targetObject = GameObject.Find("targetPoint");
		
		cameraPos = Camera.main.transform.position;
		
		bowArr = GameObject.Find("bowarrow1");
		handAnim = bowArr.GetComponent<Animator>();
		
		readyArrowHash = Animator.StringToHash("Base Layer.bowShaking");
		
		//initialization of pausebutton
		pauseButton = GameObject.Find("PauseButton").guiTexture;
		// Sizes scale with Screen.width so the button stays square at any resolution. Positions
		// are given as screen fractions.
		pauseButton.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
		pauseButton.transform.position = new Vector3(0.92f,0.87f,0);
		
		//initialization of resume screen background
		pauseScreenBg = GameObject.Find("PauseBg").guiTexture;
		pauseScreenBg.pixelInset = new Rect(0,0,Screen.width*.7f, Screen.height*0.7f);
		pauseScreenBg.transform.position = new Vector3 (0.16f,0.15f,2);
		pauseScreenBg.enabled = false;
		
		
		//initialisation of buttons displayed once user pauses the game
		closebtn = GameObject.Find("closebtn").guiTexture;
		closebtn.pixelInset = new Rect(0,0,Screen.width*.1f, Screen.width*.1f);
		closebtn.transform.position = new Vector3(0.75f,0.7f,3);
		closebtn.enabled = false;
	
		
		homebtn = GameObject.Find ("homebtn").guiTexture;
		homebtn.pixelInset = new Rect(0,0,Screen.width*.12f,Screen.width*.12f);
		homebtn.transform.position = new Vector3(0.29f,0.35f,3);
		homebtn.enabled = false;	
		
		resetbtn = GameObject.Find("resetbtn").guiTexture;
		resetbtn.pixelInset = new Rect(0,0,Screen.width*.12f,Screen.width*.12f);
		resetbtn.transform.position = new Vector3(0.455f,0.35f,3);
		resetbtn.enabled = false;
		
		moregamesbtn = GameObject.Find("moregamesbtn").guiTexture;
		moregamesbtn.pixelInset = new Rect(0,0,Screen.width*.12f,Screen.width*.12f);
		moregamesbtn.transform.position = new Vector3(0.62f,0.35f,3);
		moregamesbtn.enabled = false;
		
		blackbg = GameObject.Find("blackbg").guiTexture;
		
		//initialsation of time display
		timebackground = GameObject.Find("timebg").guiTexture;
		timebackground.pixelInset = new Rect(0,0,Screen.width*.15f,Screen.width*.1f);
		timebackground.transform.position = new Vector3(0.425f,0.86f,-1);
		
		timertext = GameObject.Find("TimerText").guiText;
		timertext.transform.position = new Vector3(0.465f,0.895f,0);
		timertext.fontSize = Mathf.CeilToInt(Screen.height*0.05f);
		
		//initialisation of arrow count
		arrowcountimg = GameObject.Find("arrowcountimg").guiTexture;
		arrowcountimg.pixelInset = new Rect(0,0,Screen.width*.075f,Screen.width*.075f);
		arrowcountimg.transform.position = new Vector3(0.015f,0.85f,-1);
		
		arrowcount = GameObject.Find("arrowcount").guiText;
		arrowcount.transform.position = new Vector3(0.05f,0.89f,0.5f);
		arrowcount.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		arrowcount.text = totalArrows.ToString();
		
		
		//intialisations of bonus level
		if ( bonuslevel )
		{	
			// The bonus level starts paused with the camera facing the aim.
			Camera.main.transform.LookAt(mainAim.transform);
			gamePaused = true;
		}		
		
		//initialisations of level 1
		if ( currentLevel == 1 && !helprun )
		{
			// On a first level 1 run the game starts paused, and Update waits for a tap on the
			// help popup.
			Camera.main.transform.LookAt(mainAim.transform);
			gamePaused = true;
			helppopup = GameObject.Find("helppopup").guiTexture;
			helppopup.pixelInset = new Rect(0,0,Screen.width*0.6f,Screen.width*0.4f);
			helppopup.transform.position = new Vector3(0.19f,0.16f,10);

		}
		//initialisations of level 14
		if ( currentLevel == 14 )
		{
			GameObject textObject = new GameObject();
			textObject.name = "NO_TO_SHOOT";
			textObject.AddComponent(typeof(GUIText));
			textObject.GetComponent<GUIText>().text = "AIM 10 TARGETS TO COMPLETE THE LEVEL" ;
			textObject.transform.position = new Vector3(0.58f,0.09f,0.5f);
			textObject.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
			textObject.GetComponent<GUIText>().fontSize = Mathf.CeilToInt(Screen.height*0.03f);
			
		}
		
		//intialisaitons of level 15
		if ( currentLevel == 15 )
		{
			GameObject textObject = new GameObject();
			textObject.name = "NO_TO_SHOOT";
			textObject.AddComponent(typeof(GUIText));
			textObject.GetComponent<GUIText>().text = "AIM 12 TARGETS TO COMPLETE THE LEVEL";
			textObject.transform.position = new Vector3(0.58f,0.09f,0.5f);
			textObject.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
			textObject.GetComponent<GUIText>().fontSize = Mathf.CeilToInt(Screen.height*0.03f);
			
		}
	}
	
	IEnumerator bowswitcher()
	{
		// Runs once, a short wait after Start, then asks BowSwitcher.bows to switch to
		// BowSwitcher.currentBow.
		yield return new WaitForSeconds(0.01f);
		BowSwitcher.bows.switchTo(BowSwitcher.currentBow);
	}

	
	// Update is called once per frame
	void Update ()
	{
		
		// Order matters: directionController may fire this frame, throwArrow then begins the
		// reload countdown, and PointArrowDirection trims the list after the new arrow has been
		// added.
		if ( !gamePaused && Time.timeScale >0 )
		{
			RestrictBound();
			ScrollMe();
			directionController();
			throwArrow();
			PointArrowDirection();
			
			displayTime();
			checkBonusLevelComplete();	
		}
		else
		{
			// While paused, or while timeScale is 0, a click only hit-tests the overlay controls.
			if( !LEVELCOMPLETE && !LEVELFAIL && Input.GetMouseButtonDown(0))
			{
				if ( !helprun)
				{
					
					if ( currentLevel == 1 && !bonuslevel)
					{
						// Dismissing the popup restarts the clock so reading time is not counted,
						// and moves the popup off screen.
						if (helppopup.GetScreenRect().Contains(Input.mousePosition))
						{
							gamePaused = false;
							timer = 0;
							startTime = (int)Time.time;
							helppopup.transform.position = new Vector3(-5.19f,0.16f,10);
							helprun = true;
							bgs.playBGSound();
				
						}					
				
					}			
				
				}
				
				if ( closebtn.enabled && closebtn.GetScreenRect().Contains(Input.mousePosition))
				{

					hidePauseScreen();
				}
				
				if ( homebtn.enabled)
				{
					 	if ( homebtn.GetScreenRect().Contains(Input.mousePosition))
					 	{
						 	
							Application.LoadLevel("menupage");
							// showPauseScreen muted the listener, so the volume is restored from
							// the mute setting.
							if ( mute == true )
							{
								AudioListener.volume = 0;
							}
							else
							{
								AudioListener.volume = 1;
							}
						}	
				}
				
				if ( resetbtn.enabled)
				{
					
					
					// Levels 4, 8 and 12, which StatusCheck completes by elapsed time, cannot be
					// restarted from this button.
					if ( resetbtn.GetScreenRect().Contains(Input.mousePosition) && leveltoload != 4 && leveltoload != 8 && leveltoload != 12 )
					{
						
						Application.LoadLevel("level" + leveltoload);
						if ( mute == true )
						{
							AudioListener.volume = 0;
						}
						else
						{
							AudioListener.volume = 1;
						}
					}
					
				}
			}
		}
	
	}
	
	private void checkBonusLevelComplete()
	{
		if (bonuslevel && LEVELCOMPLETE)
		{
			// Clearing the flag at once means the sounds play once each time something sets it.
			LEVELCOMPLETE = false;
			sc.levelcomplete();
			bgs.StopBGSound();
			
			beepcontrol.obj.stopBeepSound();
		}			
	}
	
	
	/// <summary>
	/// Pans LookAts while an arrow is ready. The first mouse movement of a gesture stores an
	/// anchor. Once the pointer is at least 5 pixels past that anchor in the direction it is
	/// moving, LookAts moves 0.2 along its local forward axis per frame (negative for rightward
	/// motion), or 0.2 up or 0.3 down for vertical motion.
	/// </summary>
	private void ScrollMe(){
		
		if ( arrowReady && Time.timeScale >0 )
		{
		
			if(Input.GetAxis("Mouse X")>0.1f || Input.GetAxis("Mouse X")<-0.1f)
			{
				firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				
				if( count == 0 ){
					checkPressPos = firstPressPos;
					count=1;
				} 
	
				if(firstPressPos.x >= checkPressPos.x + 5 && Input.GetAxis("Mouse X")>0.1f) {
	
					LookAts.Translate(Vector3.forward*-0.2f);
				}
				if(firstPressPos.x <= checkPressPos.x - 5 && Input.GetAxis("Mouse X")<-0.1f) {
					
					LookAts.Translate(Vector3.forward*0.2f); 					
				}
			}
			
			if(Input.GetAxis("Mouse Y")>0.1f || Input.GetAxis("Mouse Y")<-0.1f)
			{		
				// The vertical checks reuse firstPressPos, which only updates on horizontal
				// movement.
				if(firstPressPos.y >= checkPressPos.y + 5 && Input.GetAxis("Mouse Y")>0.1f) {
					
					LookAts.Translate(Vector3.up*0.2f);
				}
				if(firstPressPos.y <= checkPressPos.y - 5 && Input.GetAxis("Mouse Y")<-0.1f) {
					LookAts.Translate(Vector3.up*-0.3f); 
	
				}
			}
		
			if(Input.GetMouseButtonUp(0)){
				count = 0;
			}
		
		}
	}
	
	/// <summary>
	/// Keeps LookAts within 20 units of its start z, and snaps x back to the start x whenever it
	/// clamps. Example: a start z of 5 and a current z of 27 becomes z 25.
	/// </summary>
	private void RestrictBound()
	{
		
		if ( LookAts.transform.position.z > pos.z +20)
		{
			LookAts.transform.position = new Vector3( pos.x,LookAts.transform.position.y, pos.z+20);
		}
		if ( LookAts.transform.position.z < pos.z -20)
		{
			LookAts.transform.position = new Vector3( pos.x,LookAts.transform.position.y, pos.z-20);
			
		}
		
		
	}	
	
	
	
	/// <summary>
	/// A press outside the pause button starts a drag and raises the hand. A release fires only if
	/// the hand animator is already in the bowShaking state; otherwise it plays the wrong-shot
	/// animation.
	/// </summary>
	void directionController()
	{
		if(arrowReady && !levelFail)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Debug.Log("Clicked");
				if ( !pauseButton.GetScreenRect().Contains(Input.mousePosition) && !LEVELCOMPLETE && !LEVELFAIL)
				{
							scroller=true;
							init=Input.mousePosition;
							handAnim.SetBool("handUp",true);
					handAnim.SetBool("wrongShoot",false);
					sc.bowpull();
					if(nextCounter>0)
					{
						nextCounter = 0;
			
					}					
				}
				
			}


			if(Input.GetMouseButtonUp(0))
			{
				Debug.Log("Release");
				scroller=false;
				finalpos=mainAim.transform.position;
				if(handAnim.GetCurrentAnimatorStateInfo(0).nameHash == readyArrowHash)
				{
					
					arrow.SetActive(false);
					// The shot direction runs from the held arrow to targetPoint and does not
					// depend on the camera.
					Vector3 insertDir= targetObject.transform.position - arrow.transform.position ; 
					insertDir.Normalize();
					
					shootArrow= Instantiate(Resources.Load("arr")) as GameObject;

					
						// After 2.5 seconds, CheckLevelFail removes one spawned arrow and checks
						// whether arrows have run out.
						Invoke ("CheckLevelFail",2.5f); 
					
					shootArrow.rigidbody.isKinematic =false;
					shootArrow.transform.position = arrow.transform.position;
					shootArrow.transform.rotation = arrow.transform.rotation;
					
					
					// This is a single call with the default force mode, so the arrow's speed
					// depends on both bowStrength and the rigidbody's mass.
					shootArrow.rigidbody.AddForce( insertDir*bowStrength );
					Arrows.Add(shootArrow);
					arrowReady = false;
					nextCounter = 150;
					releasedArrow = true;
					
					handAnim.SetBool("handUp",false);
					handAnim.SetBool("handDown",true);
					handAnim.SetBool("makeReady",false);
					sc.bowrelease();
		
				}
				else
				{
					handAnim.SetBool("wrongShoot",true);
					handAnim.SetBool("handUp",false);
					handAnim.SetBool("handDown",false);
					soundcontroller.bowBool=true;
			
				}
					
				
			}
			

			if(scroller)
			{
				// Mouse delta for this frame. init moves forward every frame, so only new motion
				// is added. Example: 20 px right and 10 px up with valSign 1 adds (0, 0.5, 1.0) to
				// finalpos.
				diff=Input.mousePosition-init;
				init=Input.mousePosition;    
				
				finalpos += new Vector3(0, diff.y*0.05f , ((diff.x*0.05f)*valSign));
				// Every level from 1 to 15 uses the same limits: x within ±10 and y from -18 to
				// +21 of the starting aim position.
				if ( levelno == 1)
				{
					restrictBoundaries(-10,10,21,-18);
				}				
				if ( levelno == 2)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 3)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 4)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 5)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 6)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 7)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 8)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 9)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 10)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 11)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 12)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 13)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 14)
				{
					restrictBoundaries(-10,10,21,-18);
				}						
				if ( levelno == 15)
				{
					restrictBoundaries(-10,10,21,-18);
				}																													
				
			}
			
			
			
			
			
    		// Runs on every ready frame, not only during a drag. The aim closes 1% of its gap to
    		// finalpos per frame, so it keeps drifting after release.
    		mainAim.transform.position += (finalpos-mainAim.transform.position)*0.01f;
      		Camera.main.transform.LookAt(mainAim.transform);
		
		}

		
		
	}
	
	void CheckLevelFail()
	{
		// Find returns a single match, so each call destroys one spawned clone.
		if(GameObject.Find ( "arr(Clone)"))
		{
			Destroy(GameObject.Find ( "arr(Clone)"));
			Debug.Log("Check LevelFail");
		}
		// Whether the level fails depends on totalArrows at the moment this runs, 2.5 seconds
		// after the shot.
		if ( totalArrows <= 0)
		{
			levelFail = true;
			
			sc.levelfail();
			bgs.StopBGSound();
			
			beepcontrol.obj.stopBeepSound();
			GameObject.Find("GameManager").SendMessage("LevelFail"); 
		}
	}
	
	/// <summary>
	/// Clamps the aim to the given offsets from cameraPos + mAxval on x and y; z is not clamped.
	/// When a limit is hit, finalpos takes the aim's position as read before the clamp, which
	/// cancels any drag target the aim had not yet reached.
	/// </summary>
	private void restrictBoundaries(int left, int right, int top, int bottm) 
	{
		
		temp.x = mainAim.transform.position.x;
		temp.y = mainAim.transform.position.y;
		temp.z = mainAim.transform.position.z;
		Vector3 aimStart = cameraPos + mAxval;
		
		if(temp.x < (aimStart.x +left)) { temp.x = (aimStart.x +left); finalpos = mainAim.transform.position; }
    	if(temp.x > (aimStart.x +right)) { temp.x = (aimStart.x +right); finalpos = mainAim.transform.position;}
		
		
		if(temp.y >(aimStart.y +top)) { temp.y = (aimStart.y +top); finalpos = mainAim.transform.position; }
		if(temp.y < aimStart.y+bottm) {temp.y = aimStart.y+bottm; finalpos = mainAim.transform.position; }
		
		mainAim.transform.position = temp;
	}
	
	void PointArrowDirection()
	{
		
			// A Slerp with t = deltaTime turns each arrow only part of the way toward its velocity
			// each frame. Arrows whose rigidbody has been removed, as GarbageCollision does on
			// impact, are skipped.
			for(int i = 0 ; i< Arrows.Count ; i++)
			{
				if(Arrows[i] != null && Arrows[i].rigidbody != null)
				               Arrows[i].transform.forward = Vector3.Slerp(Arrows[i].transform.forward,Arrows[i].rigidbody.velocity.normalized,Time.deltaTime);
			}
		// Keeps only the newest arrow: the oldest is destroyed as soon as a second one is in the
		// list.
		if(Arrows.Count >1)
			{
			GameObject obj = Arrows[0];
			Arrows.RemoveAt(0);
			DestroyObject(obj);
			}
	}
	
	/// <summary>
	/// After a shot, counts nextCounter down once per unpaused frame. At zero it readies the next
	/// arrow, resets the camera and spends one from totalArrows. Because the count drops on reload
	/// and reloading stops at zero, a level with totalArrows 3 allows four shots.
	/// </summary>
	void throwArrow()
	{
		if(arrowReady==false && totalArrows>0)
		{
				nextCounter--;
			
			if(nextCounter<=0)
			{
				arrow.SetActive(true);
				arrowReady = true;
				releasedArrow = false;
				Camera.main.transform.position = cameraPos;
				Camera.main.transform.LookAt(mainAim.transform);
					shootArrow = null;

				handAnim.SetBool("makeReady",true);
				handAnim.SetBool("handDown",false);

				totalArrows -- ;
			
		
				// For non-bonus levels, the completion sounds play at the first reload after
				// LEVELCOMPLETE is set.
				if (!bonuslevel && LEVELCOMPLETE)
				{
					sc.levelcomplete();
					bgs.StopBGSound();
					
					beepcontrol.obj.stopBeepSound();
				}
			}
		}
		
	}
	
	void displayTime()
	{
		// Adds the whole seconds since the last sample. Example: startTime 12 and Time.time 13.4
		// add 1 and move startTime to 13. Resetting startTime on resume keeps paused time out of
		// timer.
		timer += (int)Time.time - startTime;
		startTime = (int)Time.time;
		revtime = time_to_complete - timer;
		timertext.text = revtime.ToString();
		// The beep runs during the last 10 seconds and stops once the count reaches zero. Example:
		// time_to_complete 50 and timer 42 leave 8, so the beep is on.
		if ( revtime <=10 && revtime >0)
		{
			beepcontrol.obj.startBeepSound();
		}
		if ( revtime <=0)
		{
			beepcontrol.obj.stopBeepSound();
		}
		
		
		//update the number of arrows
		arrowcount.text = totalArrows.ToString();
	}
	
	/// <summary>
	/// Mutes audio, shows the overlay buttons and half-darkens the black background. Setting
	/// gamePaused sends Update to the button checks.
	/// </summary>
	void showPauseScreen()
	{
		AudioListener.volume = 0;
		pauseScreenBg.enabled = true;
		gamePaused = true;
		pauseButton.enabled = false;
		
		homebtn.enabled = true;
		homebtn.transform.position = new Vector3(0.29f,0.35f,3);

		resetbtn.enabled = true;
		moregamesbtn.enabled = true;
		closebtn.enabled = true;
		
		Color c = blackbg.color;
		c.a = 0.5f;
		blackbg.color = c;		
	
	}
	
	/// <summary>
	/// Reverses showPauseScreen and restores the volume from the mute setting rather than leaving
	/// it at 0.
	/// </summary>
	void hidePauseScreen()
	{
		pauseScreenBg.enabled = false;
		gamePaused = false;
		pauseButton.enabled = true;	
		startTime = (int)Time.time;
		
		homebtn.enabled = false;
		resetbtn.enabled = false;
		moregamesbtn.enabled = false;
		closebtn.enabled = false;
		
		Color c = blackbg.color;
		c.a = 0;
		blackbg.color = c;		
		
		if ( mute == true )
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
	}
}
