/*
 * Shows the end-of-level screen. Start sets Score from the stored Level and adds it to TotalScore.
 * It then sizes the buttons, places them off-screen and tweens them in. TweenPage also submits the
 * total to a leaderboard, schedules an ad page and an achievement check, and raises the
 * unlocked-level count. The Win string from GameManager chooses between a win layout with a single
 * home button and a normal layout with next-level and home buttons. Update polls the buttons each
 * frame, and OnGUI draws score labels from PlayerPrefs.
 */
using System;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public GUITexture playGui;
    public GUITexture achGui;
    public GUITexture lidGui;
    public GUITexture moreGui;
    public GUITexture sharGui;
    public GUITexture homeGui;
    public GUITexture homeGui2;
    public GUITexture boardGui;
    public GUITexture titlComGui;
    public GUITexture titlWinGui;
    public GUISkin gskin;
    /// <summary>
    /// Start positions are in viewport units. A y of -1 or -0.5 puts a button below the screen, and
    /// homeGuiPos's x of -0.5 puts it past the left edge, so TweenPage can slide them in.
    /// </summary>
    Vector3 playGuiPos = new Vector3(0.4f, -1.0f, 3f);
    Vector3 achGuiPos = new Vector3(0.66f, -0.5f, 3f);
    Vector3 lidGuiPos = new Vector3(0.2f, -0.5f, 3f);
    Vector3 moreGuiPos = new Vector3(0.02f, -0.5f, 3f);
    Vector3 shareGUiPos = new Vector3(0.85f, -0.5f, 2f);
    Vector3 homeGuiPos = new Vector3(-0.5f, 0.79f, 3f);
    Vector3 titlePos = new Vector3(0.3f, -1f, 2f);
    Vector3 boardGuiPos = new Vector3(0.15f, 0.16f, 1f);
    bool hideGui = false;
    GUITexture currentClickBtn;
    Color defaultColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);
    // build texture size 
    float buildTexPageWidth = 1366;
    float buildTexPageHeight = 768;

    /// <summary>
    /// Fixed score per level; any Level outside 1 to 10 gets the same 1000 as level 1.
    /// </summary>
    void LoadScore()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                PlayerPrefs.SetInt("Score", 1000);
                break;
            case 2:
                PlayerPrefs.SetInt("Score", 2000);
                break;
            case 3:
                PlayerPrefs.SetInt("Score", 2000);
                break;
            case 4:
                PlayerPrefs.SetInt("Score", 3000);
                break;
            case 5:
                PlayerPrefs.SetInt("Score", 3000);
                break;
            case 6:
                PlayerPrefs.SetInt("Score", 4000);
                break;
            case 7:
                PlayerPrefs.SetInt("Score", 4000);
                break;
            case 8:
                PlayerPrefs.SetInt("Score", 4000);
                break;
            case 9:
                PlayerPrefs.SetInt("Score", 5000);
                break;
            case 10:
                PlayerPrefs.SetInt("Score", 6000);
                break;
            default:
                PlayerPrefs.SetInt("Score", 1000);
                break;

        }
    }

    // Use this for initialization
    void Start()
    {
        LoadScore();
        ControlFontSize(gskin);
        GuiTextureSizer(titlComGui, 509, 220);
        GuiTextureSizer(titlWinGui, 509, 220);
        GuiTextureSizer(playGui, 219, 241);
        GuiTextureSizer(homeGui2, 232, 241);
        GuiTextureSizer(achGui, 145, 170);
        GuiTextureSizer(lidGui, 159, 159);
        GuiTextureSizer(moreGui, 170, 176);
        GuiTextureSizer(sharGui, 128, 147);
        GuiTextureSizer(homeGui, 155, 151);
        GuiTextureSizer(boardGui, 944, 474);
        // homeGui2 and playGui share a start spot, and TweenPage raises only one of them, so they
        // fill the same slot.
        homeGui2.transform.position = playGuiPos;
        playGui.transform.position = playGuiPos;
        achGui.transform.position = achGuiPos;
        lidGui.transform.position = lidGuiPos;
        moreGui.transform.position = moreGuiPos;
        sharGui.transform.position = shareGUiPos;
        homeGui.transform.position = homeGuiPos;
        boardGui.transform.position = boardGuiPos;
        // Both titles share a spot; TweenPage lifts only the one matching the Win string.
        titlComGui.transform.position = titlePos;
        titlWinGui.transform.position = titlePos;
        // Runs on every load of this scene, replays included, so the total grows by this level's
        // score each time. Example: a total of 5000 plus level 4's 3000 gives 8000.
        PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("Score")));
        TweenPage();
    }

    void TweenPage()
    {
        // GameManager writes Win on level 10 and above. The other branch raises the next-level
        // button and slides homeGui in from the left.
        if (PlayerPrefs.GetString("Win") == "Win")
        {
            iTween.MoveTo(titlWinGui.gameObject, iTween.Hash("y", 0.68, "time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
            iTween.MoveTo(homeGui2.gameObject, iTween.Hash("y", -0.01, "time", 0.1, "delay", 0.4, "easetype", "spring"));
        }
        else
        {
            iTween.MoveTo(titlComGui.gameObject, iTween.Hash("y", 0.68, "time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
            iTween.MoveTo(playGui.gameObject, iTween.Hash("y", 0.08, "time", 0.1, "delay", 0.4, "easetype", "spring"));
            iTween.MoveTo(homeGui.gameObject, iTween.Hash("x", 0.02f, "time", 0.1, "delay", 0.45, "easetype", "spring"));
        }
        iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(achGui.gameObject, iTween.Hash("y", -0.04, "time", 0.1, "delay", 0.33, "easetype", "spring"));
        iTween.MoveTo(lidGui.gameObject, iTween.Hash("y", -0.035, "time", 0.1, "delay", 0.33, "easetype", "spring"));
        iTween.MoveTo(moreGui.gameObject, iTween.Hash("y", -0.04, "time", 0.1, "delay", 0.36, "easetype", "spring"));
        iTween.MoveTo(sharGui.gameObject, iTween.Hash("y", -0.018, "time", 0.1, "delay", 0.36, "easetype", "spring"));
        // The submitted value is the running total, not this level's score.
        PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt("TotalScore")); 
        // The ad page and achievement check run after the tweens, which end by about 0.55 seconds.
        Invoke("LevelComAd", 0.8f);
        Invoke("acchivement", 1f);
        UnLockLevel();
    }

    /// <summary>
    /// Raises the unlock count only when the finished level is at or above it. Example: finishing
    /// level 3 with 3 unlocked stores 4, but replaying level 2 with 4 unlocked changes nothing.
    /// </summary>
    void UnLockLevel()
    {
        if (PlayerPrefs.GetInt("Level") >= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
        }
    }

    void LevelComAd()
    {
        print(" add in Level complete");
        gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, PlayerPrefs.GetInt("Level"));
    }

    void acchivement()
    {
        GSConfig.checkAchievments();       
    }

    // Update is called once per frame
    void Update()
    {
        ButtonEvent();
    }

    void OnGUI()
    {
        if (!hideGui)
        {
            GUI.skin = gskin;
            
            // Rectangles are fractions of the screen, so the labels line up with the scaled board
            // at any resolution. The values are reread from PlayerPrefs on every OnGUI call.
            GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.47f, Screen.width * 0.3f, Screen.height * 0.16f), "SCORE");
            GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.16f), "TOTAL SCORE");
            GUI.Label(new Rect(Screen.width * 0.545f, Screen.height * 0.47f, Screen.width * 0.3f, Screen.height * 0.16f), ": " + PlayerPrefs.GetInt("Score"));
            GUI.Label(new Rect(Screen.width * 0.545f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.16f), ": " + PlayerPrefs.GetInt("TotalScore"));
        }
    }

    void ControlFontSize(GUISkin skin)
    {
        // Integer division: a 1366-pixel-wide screen gives 1366/28 = 48.
        skin.label.fontSize = Screen.width/28;
    }

    void ButtonEvent()
    {
        if (playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            playGui.color = clickColor;
            currentClickBtn = playGui;
            // Values of 11 or more are cut to 10 before the increment, so the stored next level is
            // at most 11. In the normal case level 4 becomes 5.
            int level = PlayerPrefs.GetInt("Level");
            {
                if (level >= 11)
                {
                    level = 10;
                }
            }
            PlayerPrefs.SetInt("Level", ++level);
            // Loading InGame makes GameManager's Start open the newly stored level.
            Application.LoadLevel("InGame");
        }
        if (homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            homeGui.color = clickColor;
            currentClickBtn= homeGui;
            Application.LoadLevel("Menu");
        }
        if (homeGui2.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            homeGui2.color = clickColor;
            currentClickBtn = homeGui2;
            Application.LoadLevel("Menu");
        }
        if (lidGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Debug.Log("At Leadboard");
              
            // While signed out, a click only starts sign-in; the leaderboard opens on a later
            // click once signed in.
            if (!PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showLeaderboard(GSConfig.LB_1, GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
            }  
           
        }

        if (achGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            Debug.Log("At Ach");
            // Same sign-in-first rule as the leaderboard button.
            if (!PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showAchievements();
            }
        }

        if (moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Debug.Log("More Game");
            gameConfigs.moreGames();
        }

        if (sharGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Debug.Log("More Game");
            gameConfigs.postOnFacebook();
        }
    }

    /// <summary>
    /// The int sizes are divided by float fields, so the ratio keeps its fraction. Example:
    /// playGui's 219x241 becomes 438x482 on a 2732x1536 screen.
    /// </summary>
    void GuiTextureSizer(GUITexture guitexture, int textureWidth, int textureHeight)
    {
        guitexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
