/*
 * Shows the level-failed panel. Start sizes the textures for the screen, parks them at off-screen
 * start spots and tweens the board, title and buttons into view. Update checks each frame for
 * clicks on the play, home and more buttons.
 */
using System;
using UnityEngine;

public class LevelFailed : MonoBehaviour {

    public GUITexture playGui;
    public GUITexture moreGui;
    public GUITexture sharGui;
    public GUITexture homeGui;
    public GUITexture boardGui;
    public GUITexture titlGui; 
    /// <summary>
    /// Viewport positions with a negative y start below the screen. TweenPage raises the buttons to
    /// y 0.3 and the title to 0.68.
    /// </summary>
    Vector3 playGuiPos = new Vector3(0.42f, -1.0f, 3f);
    Vector3 moreGuiPos = new Vector3(0.66f, -0.5f, 3f);
    Vector3 homeGuiPos = new Vector3(0.2f, -0.5f, 3f);
    Vector3 shareGUiPos = new Vector3(0.85f, -0.5f, 2f);
    Vector3 titlePos = new Vector3(0.3f, -1f, 2f);
    Vector3 boardGuiPos = new Vector3(0.15f, 0.16f, 1f);
    GUITexture currentClickBtn;
    Color defaultColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);
    // build texture size 
    float buildTexPageWidth = 1366;
    float buildTexPageHeight = 768;
	// Use this for initialization
	void Start () {
       
        GuiTextureSizer(titlGui, 509, 220);
        GuiTextureSizer(playGui, 182, 200);
        GuiTextureSizer(moreGui, 170, 176);
        GuiTextureSizer(sharGui, 128, 147);
        GuiTextureSizer(homeGui, 155, 151);
        GuiTextureSizer(boardGui, 944, 474);
        playGui.transform.position = playGuiPos;
        moreGui.transform.position = moreGuiPos;
        sharGui.transform.position = shareGUiPos;
        homeGui.transform.position = homeGuiPos;
        boardGui.transform.position = boardGuiPos;
        titlGui.transform.position = titlePos;
        TweenPage();
	}

    void TweenPage()
    {
        
        // The title starts rising at 0.1 seconds and the board fades to full alpha at 0.2, while
        // the buttons follow at 0.33 and 0.4.
        iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(titlGui.gameObject, iTween.Hash("y", 0.68, "time", 0.2, "delay", 0.1, "easetype", "easeInBack"));
        
        iTween.MoveTo(playGui.gameObject, iTween.Hash("y", 0.3, "time", 0.1, "delay", 0.4, "easetype", "spring"));
        iTween.MoveTo(moreGui.gameObject, iTween.Hash("y", 0.3, "time", 0.1, "delay", 0.33, "easetype", "spring"));
        iTween.MoveTo(homeGui.gameObject, iTween.Hash("y", 0.3, "time", 0.1, "delay", 0.33, "easetype", "spring"));
    }


    // Update is called once per frame
    void Update()
    {
        ButtonEvent();
    }

    void ButtonEvent()
    {
        if (playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            playGui.color = clickColor;
            currentClickBtn = playGui;
            // Reloads the current scene without changing the stored Level. GameManager's Start
            // then restarts the same level with its counters cleared.
            Application.LoadLevel(Application.loadedLevel);
        }
        if (homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            homeGui.color = clickColor;
            currentClickBtn = homeGui;
            Application.LoadLevel("Menu");
        }

        if (moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            Debug.Log("More Game");
            gameConfigs.moreGames();
        }
    }


    void GuiTextureSizer(GUITexture guitexture, int textureWidth, int textureHeight)
    {
        // Uses the same scaling as LevelComplete against a 1366x768 reference. Example: the
        // 944x474 board stays 944x474 pixels on a screen of that size.
        guitexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
