/*
 * Runs one level of play. On start it clears the per-level counters in PlayerPrefs, remembers
 * where headApple sits, and shows only the level object that matches the stored Level. It also
 * sets how many apples must be shot. Update polls the pause button each frame. CheckLevelComplete
 * and LevelFail end the level by writing the result to PlayerPrefs or showing levelFail, with
 * Invoke delays so the sound or panel plays first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject headApple;
    /// <summary>
    /// Pose of headApple captured in Start, before play moves it, so LoadDuplApple can spawn its
    /// copy at the starting spot.
    /// </summary>
    Vector3 intPos;
    Quaternion intRot;
    public int level;
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;
    public GUITexture pauseGui;
    public GUITexture noOfArrow;
    /// <summary>
    /// Set by LoadLevel. It stays 0 if Level is outside 1 to 10, and then CheckLevelComplete passes
    /// on its first call, since any count is at least 0.
    /// </summary>
    int appleToShoot;
    public GameObject levelFail;
    /// <summary>
    /// Static, so it outlives scene loads; Start resets it each time this scene opens.
    /// </summary>
    public static bool levelFailed;
    public GameObject pauseObj;
    // build texture size 
    float buildTexPageWidth = 1280;
    float buildTexPageHeight = 800;

    void Awake()
    {
    }

    void Start()
    {
        if(gameConfigs.mee){
            gameConfigs.mee.runActions(LoadXML.INGAME_page, PlayerPrefs.GetInt("Level"));
        }
        levelFailed = false;
        PlayerPrefs.SetInt("Score", 0);
        PlayerPrefs.SetInt("AppleShooted", 0);
        PlayerPrefs.SetInt("AppleHit", 0);
        intRot = headApple.transform.rotation;
        intPos = headApple.transform.position;
        // Deactivating l1 to l10 first leaves only the one LoadLevel switches on active.
        DisableLevels();
        LoadLevel();
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // On a 1920x1200 screen this gives 1920*236/1280 = 354 by 1200*106/800 = 159 pixels.
            GuiTextureSizer(noOfArrow, 236f, 106f);
            noOfArrow.transform.position = new Vector3(0.15f, 0.84f, 1f);
            noOfArrow.gameObject.SetActive(true);
            StartCoroutine("TweenHelp");
        }
        else
        {
            Destroy(noOfArrow.gameObject);
        }
    }

    /// <summary>
    /// Each iTween delay adds to the wait before it, so the bounces start about 1.2, 2.4 and 4.6
    /// seconds after the call, and the arrow is destroyed at 6.2 seconds.
    /// </summary>
    IEnumerator TweenHelp()
    {
        iTween.MoveTo(noOfArrow.gameObject, iTween.Hash("x", 0.1, "time", 0.3, "delay", 1.2, "easetype", "bounce")); 
        yield return new WaitForSeconds(1.2f);
        iTween.MoveTo(noOfArrow.gameObject, iTween.Hash("x", 0.15, "time", 0.3, "delay", 1.2, "easetype", "bounce")); 
        yield return new WaitForSeconds(2.2f);
        iTween.MoveTo(noOfArrow.gameObject, iTween.Hash("x", 0.1, "time", 0.3, "delay", 1.2, "easetype", "bounce")); 
        yield return new WaitForSeconds(2.8f);
        Destroy(noOfArrow.gameObject);
    }

    void DisableLevels()
    {
        l1.SetActive(false);
        l2.SetActive(false);
        l3.SetActive(false);
        l4.SetActive(false);
        l5.SetActive(false);
        l6.SetActive(false);
        l7.SetActive(false);
        l8.SetActive(false);
        l9.SetActive(false);
        l10.SetActive(false);
    }

    /// <summary>
    /// Each case both activates a level object and sets appleToShoot; levels 7 to 10 need 5, 5, 5
    /// and 10.
    /// </summary>
    void LoadLevel()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                l1.SetActive(true);
                appleToShoot = 1;
                break;
            case 2:
                l2.SetActive(true);
                appleToShoot = 2;
                break;
            case 3:
                l3.SetActive(true);
                appleToShoot = 3;
                break;
            case 4:
                l4.SetActive(true);
                appleToShoot = 2;
                break;
            case 5:
                l5.SetActive(true);
                appleToShoot = 1;
                break;
            case 6:
                l6.SetActive(true);
                appleToShoot = 3;
                break;
            case 7:
                l7.SetActive(true);
                appleToShoot = 5;
                break;
            case 8:
                l8.SetActive(true);
                appleToShoot = 5;
                break;
            case 9:
                l9.SetActive(true);
                appleToShoot = 5;
                break;
            case 10:
                l10.SetActive(true);
                appleToShoot = 10;
                break;
        }

    }

    void LoadApple()
    {
        headApple.SetActive(true);
    }

    /// <summary>
    /// Hides the original and spawns the headAppleD resource at the pose saved in Start.
    /// </summary>
    void LoadDuplApple()
    {
        headApple.SetActive(false);
        Instantiate(Resources.Load("headAppleD"), intPos, intRot);
    }

    void LevelFailByTime()
    {
        Invoke("LevelFail", 2.5f);
    }

    void LevelFail()
    {
        levelFail.SetActive(true);
        levelFailed = true;
        Invoke("LevelFailAd", 0.8f);
    }

    void LevelFailAd()
    {
        print(" add in Level Fail");
        gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, PlayerPrefs.GetInt("Level"));
    }

    void CheckLevelComplete()
    {
        int appleShooted = PlayerPrefs.GetInt("AppleShooted");
        Debug.Log("AppleShooted" + PlayerPrefs.GetInt("AppleShooted"));
        // Example: on level 3 appleToShoot is 3, so a stored AppleShooted of 3 or more completes
        // it.
        if (appleShooted >= appleToShoot)
        {
            PlayerPrefs.SetString("Win", "Comp");
            // At level 10 and above LevelComplete shows the win title and only a home button.
            if (PlayerPrefs.GetInt("Level") >= 10)
            {
                PlayerPrefs.SetString("Win", "Win");
            }
            AudioSource.PlayClipAtPoint(Resources.Load("LEVELCOMPLETE") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            Invoke("LevelComplet",2.5f);
        }
    }

    void LevelComplet()
    {
        Application.LoadLevel("LevelComplete");
    }

    void Update()
    {
        ButtonEvent();
    }

    void ShowPausePopUp()
    {
        pauseObj.SetActive(true);
        // A timeScale of zero also halts Invoke timers and WaitForSeconds, so pending scene loads
        // wait while paused.
        Time.timeScale = 0;
    }

    void ButtonEvent()
    {
        if (pauseGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            ShowPausePopUp();
        }
    }

    void ShowCamera()
    {
    }

    /// <summary>
    /// Scales a size measured at 1280x800 by the ratio of each screen side. The inset origin stays
    /// at 0,0, so the texture grows from its transform position.
    /// </summary>
    void GuiTextureSizer(GUITexture guitexture, float textureWidth, float textureHeight)
    {
        guitexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
