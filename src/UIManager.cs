/*
 * Runs every screen of the game from one Unity component: main menu, options, shop, help, mode and
 * level-select grids, the in-play HUD, and the pause and game-over windows, along with sound,
 * music, theme and hint settings. UI buttons report their names to anyUIButtonClick, whose switch
 * shows and hides windows, calls into GamePlay, LevelInformation, PinchZoom and the store, and
 * writes progress to PlayerPrefs. Restart, next level, main menu and levels all reload scene 0
 * after setting the MENU, RESTART and LEVELS flags, which Start reads to pick the screen to
 * rebuild; static fields carry the mode and level across the reload. Each level's PlayerPrefs
 * entry holds "f" while locked or "t.<stars>" once open, and the grid, next-level unlocking and
 * game-over saving all read or write that format. OnGUI turns mouse presses and drags into swipes
 * that either page the level grid or move tiles during play.
 */
using Soomla.Example;
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla;
/// <summary>
/// Static fields of this class outlive the scene reloads started by Application.LoadLevel, while
/// instance fields and the window references are rebuilt with the scene each time.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager uiInstance;
    /// <summary>
    /// PlayerPrefs key of the active level: a mode letter plus a number, such as "E7". The same key
    /// is passed to LevelInformation.switchLevel and receives "t.&lt;stars&gt;" in gameOver. It is
    /// static so reStartHud can reload the level after a scene reload.
    /// </summary>
    public static string currentLevelName;
    /// <summary>
    /// Display string of the form "&lt;word&gt; &lt;number&gt;". nextLevelData, gameOver and
    /// levelName read the number as the second token of Split(' '), so it must keep exactly one
    /// space before the number.
    /// </summary>
    public static string currentLevelNo;
    /// <summary>
    /// The three next* fields are filled by nextLevelData and copied into the current-level fields
    /// by the NEXTLEVEL button just before the scene reloads.
    /// </summary>
    public static string nextCurrentLevelNo;
    public static string nextLevelName;
    public static string nextModeName;
    /// <summary>
    /// One of "KIDDIE", "EASY", "NORMAL" or "HARD", or empty when no difficulty grid is open. OnGUI
    /// reads grid swipes only while it is non-empty.
    /// </summary>
    public static string currentModeName = string.Empty;
    /// <summary>
    /// Which 15-button page of the level grid is shown, from "SCREENONE" to "SCREENFOUR".
    /// levelsSwipe changes it, and levelsScaleUp reads it after the paging delay.
    /// </summary>
    public static string currentScreenNo = string.Empty;
    /// <summary>
    /// Names the step the Escape key takes in backFun. For example, "PAUSE" during play makes
    /// Escape open the pause window, and "MENU" asks for exit confirmation.
    /// </summary>
    public static string currentScreenName = "MENU";
    /// <summary>
    /// Gates input: OnGUI reads grid swipes only in MENUMODE and tile swipes only in PLAYMODE.
    /// </summary>
    public Modes CURRENTMODE = Modes.MENUMODE;
    /// <summary>
    /// Update zooms every frame while this is "PLUS" or "MINUS" and uiClicked is true; any other
    /// value stops the repeat.
    /// </summary>
    public string currentPressedButton = string.Empty;
    /// <summary>
    /// Minimum swipe length, in screen pixels, along the dominant axis. Both direction calculators
    /// ignore anything shorter.
    /// </summary>
    private float _minimumDistance = 20f;

    public delegate void uimanager();
    /// <summary>
    /// Raised inside gameOver for any subscribers, before the level result is saved.
    /// </summary>
    public event uimanager gameover;
    public bool uiClicked;

    public UILabel levelNameLabel;
    public UILabel levelnamelabelgo;
    public UILabel hintLabel;
    public UILabel hintLabelShop;
    public GameObject modeGOB;
    /// <summary>
    /// Hint count shown in hintLabel. It is mirrored to the HINT pref as a string after every
    /// change.
    /// </summary>
    public int noOfHints;

    public GameObject MenuBgWindow;
    public GameObject MenuWindow;
    public GameObject OptionsWindow;
    public GameObject ModeWindow;
    public GameObject KiddieWindow;
    public GameObject EasyWindow;
    public GameObject NormalWindow;
    public GameObject HardWindow;
    public GameObject ResetWindow;
    public GameObject hudTopRight;
    public GameObject hudBottom;
    public GameObject pauseWindow;
    public GameObject gameOverWindow;
    public GameObject hudTopRoot;
    public GameObject hudBottomRoot;
    public GameObject popUpWindow;
    public GameObject hudBottomLeft;
    public GameObject hudtopLeft;
    public GameObject ShopWindow;
    public GameObject HelpWindow;
    public GameObject BottomTopHelp;
    public GameObject HelpScroll;
    public GameObject helpToOptions;
    public GameObject helpToGameplay;
    public GameObject gameOverStar1;
    public GameObject gameOverStar2;
    public GameObject gameOverStar3;
    public GameObject shopToMainmenu;
    public GameObject ShopToGame;
    /// <summary>
    /// theme1 to theme5 are background textures and uiTexture1 to uiTexture5 the matching tile
    /// textures. The THEME button pairs them by number.
    /// </summary>
    public Texture theme1; 
    public Texture theme2;
    public Texture theme3;
    public Texture theme4;
    public Texture theme5;
    public Texture uiTexture1; 
    public Texture uiTexture2;
    public Texture uiTexture3;
    public Texture uiTexture4;
    public Texture uiTexture5;
    public GameObject BGGOB; 
    public Material commonMaterial;

    /// <summary>
    /// Level buttons in grid order. The paging code expects 60 entries: indexes 0-14 form page one,
    /// 15-29 page two, 30-44 page three and 45-59 page four.
    /// </summary>
    public GameObject[] allLevelsArray;
    public AnimationClip scaleUp;
    public AnimationClip scaleDown;

    /// <summary>
    /// Number of the theme last applied by the THEME button, 1 to 5. Start resets it to 0, so the
    /// first press applies theme 1.
    /// </summary>
    private int themeNo;
    public AudioClip buttonClick;
    public GameObject scaleDownGOB;
    public Camera mainCam;
    public GameObject SoundBtn, MusicBtn;
    public UISprite StarBarSprite;
    public GameObject barStar1;
    public GameObject barStar2;
    public GameObject barStar3;
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;
    public GameObject starParticle;
    public GameObject bulletshoot;
    [SerializeField]
    UISprite[] GameOverStars;
    [SerializeField]
    AudioClip Shufflesound;
    [SerializeField]
    UIButton Nextbutton;
    [SerializeField]
    GameObject ConformationScreen;
    [SerializeField]
    UIButton ConfrmYes;
    [SerializeField]
    UIButton ConfrmNo;
    [SerializeField]
    UIButton SoundOn, SoundOff;
    [SerializeField]
    UIButton MusicOn, MusicOff;
    private bool Updatesoundstate = true;

    public UILabel ZoomLabel;
    public bool ZoomLabelFirstTime;

    private List<VirtualCurrencyPack> vcp;
    /// <summary>
    /// Created in Start just before the store is initialized.
    /// </summary>
    private static ExampleEventHandler handler;

    /// <summary>
    /// Currency amount of the pack most recently sent to StoreInventory.BuyItem, stored before the
    /// purchase call is made.
    /// </summary>
    public static int successfulItemAmount;

    /// <summary>
    /// Awake runs before Start, so the first-run PlayerPrefs defaults exist by the time Start
    /// parses HINT. Unity's overloaded null test treats an instance destroyed by an earlier scene
    /// load as null, so the manager of a reloaded scene takes its place in uiInstance.
    /// </summary>
    void Awake()
    {
        if (uiInstance == null)
        {
            uiInstance = this;
        }        
        // Must run before Start calls int.Parse on HINT; on a first launch that key would
        // otherwise hold nothing to parse.
        setReset();

        // The quit confirmation and the sound and music toggles are wired straight to their
        // handlers here, not through anyUIButtonClick.
        UIEventListener.Get(ConfrmYes.gameObject).onClick += exitYesClicked;
        UIEventListener.Get(ConfrmNo.gameObject).onClick += exitNoClicked;
        UIEventListener.Get(SoundOn.gameObject).onClick += SoundOnClicked;
        UIEventListener.Get(SoundOff.gameObject).onClick += SoundOffClicked;
        UIEventListener.Get(MusicOn.gameObject).onClick += MusicOnClicked;
        UIEventListener.Get(MusicOff.gameObject).onClick += MusicOffClicked;
    }

    /// <summary>
    /// Clicking the visible "on" button turns sound off. It swaps which button of the pair is
    /// shown, disables SoundSettings and stores "FALSE" under SOUND, so Start and
    /// changeSoundButtonsArt restore the choice later.
    /// </summary>
    void SoundOnClicked(GameObject go)
    {
        SoundOn.gameObject.SetActive(false);
        SoundOff.gameObject.SetActive(true);
        SoundSettings.EnableSound = false;
        PlayerPrefs.SetString("SOUND", "FALSE");
    }
    /// <summary>
    /// Mirror of SoundOnClicked: shows the "on" button, enables SoundSettings and stores "TRUE".
    /// </summary>
    void SoundOffClicked(GameObject go)
    {
        SoundOn.gameObject.SetActive(true);
        SoundOff.gameObject.SetActive(false);
        SoundSettings.EnableSound = true;
        PlayerPrefs.SetString("SOUND", "TRUE");
    }
    /// <summary>
    /// Music is the main camera's AudioSource. Turning it off pauses that source and stores MUSIC
    /// as "FALSE"; MusicOffClicked plays it again and stores "TRUE".
    /// </summary>
    void MusicOnClicked(GameObject go)
    {
        MusicOff.gameObject.SetActive(true);
        MusicOn.gameObject.SetActive(false);
        mainCam.audio.Pause();
        PlayerPrefs.SetString("MUSIC", "FALSE");
    }
    void MusicOffClicked(GameObject go)
    {
        MusicOn.gameObject.SetActive(true);
        MusicOff.gameObject.SetActive(false);
        mainCam.audio.Play();
        PlayerPrefs.SetString("MUSIC", "TRUE");
    }
    /// <summary>
    /// Syncs both toggle pairs with the stored prefs. Each pref is compared with both "TRUE" and
    /// "FALSE", so a missing or different value leaves that pair unchanged.
    /// </summary>
    void changeSoundButtonsArt()
    {
        if (PlayerPrefs.GetString("SOUND") == "FALSE")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetString("SOUND") == "TRUE")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("MUSIC") == "TRUE")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("MUSIC") == "FALSE")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Writes the first-run defaults when INIT reads "f". That is both the default for a missing
    /// key and the value the ResetYes button stores to force a full reset. Afterwards INIT is "t",
    /// and later calls do nothing.
    /// </summary>
    void setReset() //its for storing all values
    {
        if (PlayerPrefs.GetString("INIT", "f") == "f")
        {
            ///Settings first run
            PlayerPrefs.SetString("HINT", "30");
            // Hints are stored as a string and parsed with int.Parse in Start, so HINT must always
            // hold digits.
            noOfHints = 30;

            // MENU "t" makes the next Start show the main menu; RESTART and LEVELS set to "f" keep
            // their branches off.
            PlayerPrefs.SetString("INIT", "t");
            PlayerPrefs.SetString("MENU", "t");
            PlayerPrefs.SetString("RESTART", "f");
            PlayerPrefs.SetString("LEVELS", "f");
            ///Setting locks
            //kiddy
            string key = "K";
            // Locks levels 1 to 30 of this mode: keys "K1" through "K30" all get "f". j runs one
            // ahead of i so the key numbers start at 1.
            for (int i = 0, j = 1; i < 30; i++, j++)
            {
                PlayerPrefs.SetString(key + j, "f");
            }
            //kiddy first level
            for (int i = 0, j = 1; i < 1; i++, j++)
            {
                // Opens level 1 with zero stars. In the "t.0" form, "t" means unlocked and the
                // digit after the dot is the star count; tfForLevels splits the two apart.
                PlayerPrefs.SetString("K" + j, "t.0");
            }
            //Easy
            key = "E";
            for (int i = 0, j = 1; i < 30; i++, j++)
            {
                PlayerPrefs.SetString(key + j, "f");
            }
            //Easy first level
            for (int i = 0, j = 1; i < 1; i++, j++)
            {
                PlayerPrefs.SetString("E" + j, "t.0");
            }
            //Normal
            key = "N";
            for (int i = 0, j = 1; i < 30; i++, j++)
            {
                PlayerPrefs.SetString(key + j, "f");
            }
            //Normal first level
            for (int i = 0, j = 1; i < 1; i++, j++)
            {
                PlayerPrefs.SetString("N" + j, "t.0");
            }
            //Hard
            key = "H";
            // Hard mode has twice as many levels, so keys "H1" through "H60" are locked here.
            for (int i = 0, j = 1; i < 60; i++, j++)
            {
                PlayerPrefs.SetString(key + j, "f");
            }
            //Hard first level
            for (int i = 0, j = 1; i < 1; i++, j++)
            {
                PlayerPrefs.SetString("H" + j, "t.0");
            }
            // Sound and music start enabled. The toggle buttons are redrawn because a reset from
            // Options happens while they are on screen.
            PlayerPrefs.SetString("SOUND", "TRUE");
            PlayerPrefs.SetString("MUSIC", "TRUE");
            SoundSettings.EnableSound = true;
            mainCam.audio.Play();
            changeSoundButtonsArt();
        }

    }
    /// <summary>
    /// Working copy of the GameOverCount pref, used only by gameOver.
    /// </summary>
    private int gameovercount;
    // Use this for initialization
    void Start()
    {
        themeNo = 0;

        // Applies the stored music and sound choices. A missing pref matches neither value and
        // leaves the current state as it is.
        if (PlayerPrefs.GetString("MUSIC") == "TRUE")
        {
            mainCam.audio.Play();
        }
        else if (PlayerPrefs.GetString("MUSIC") == "FALSE")
        {
            mainCam.audio.Pause();
        }
        if (PlayerPrefs.GetString("SOUND") == "FALSE")
        {
            SoundSettings.EnableSound = false;
        }
        else if (PlayerPrefs.GetString("SOUND") == "TRUE")
        {
            SoundSettings.EnableSound = true;
        }
        // Picks the screen after scene 0 loads, using flags set before the load: MENU "t" shows
        // the main menu, otherwise RESTART "t" replays currentLevelName, otherwise LEVELS "t"
        // opens the level grid. Only the first matching flag is used, so their order matters.
        if (PlayerPrefs.GetString("MENU") == "t")
        {
            this.noOfHints = int.Parse(PlayerPrefs.GetString("HINT"));
            // Turning RESTART off and MENU on here means any later load made without new flags,
            // including a fresh launch, lands on the main menu.
            PlayerPrefs.SetString("RESTART", "f");
            PlayerPrefs.SetString("MENU", "t");
            // Clearing the mode stops OnGUI from reading level-grid swipes on the main menu.
            currentModeName = string.Empty;
            dot1.SetActive(false);
            dot2.SetActive(false);
            dot3.SetActive(false);
            dot4.SetActive(false);
            mainMenu();
        }
        else if (PlayerPrefs.GetString("RESTART") == "t")
        {

            // Replays the level named by the static currentLevelName, which survived the reload.
            // The NEXTLEVEL button has already moved that name to the next level.
            this.noOfHints = int.Parse(PlayerPrefs.GetString("HINT"));
            PlayerPrefs.SetString("RESTART", "f");
            PlayerPrefs.SetString("MENU", "t");
            reStartHud();
            // The label shows the raw mode name here; levelName replaces it with the level title
            // when play pauses.
            levelNameLabel.text = currentModeName;
            dot1.SetActive(false);
            dot2.SetActive(false);
            dot3.SetActive(false);
            dot4.SetActive(false);
        }
        else if (PlayerPrefs.GetString("LEVELS") == "t")
        {

            // Returns to the grid of the static currentModeName. LEVELS is cleared so that only
            // this one load uses it.
            this.noOfHints = int.Parse(PlayerPrefs.GetString("HINT"));
            PlayerPrefs.SetString("RESTART", "f");
            PlayerPrefs.SetString("MENU", "t");
            PlayerPrefs.SetString("LEVELS", "f");

            levelsScreen();
        }
        changeSoundButtonsArt();
        // Store setup runs on every Start, so each reload of scene 0 creates a new event handler
        // and calls StoreController.Initialize again.
        handler = new ExampleEventHandler();
        StoreController.Initialize(new ShopScript());
    }

    /// <summary>
    /// Compares the press and current pointer positions in screen pixels; subtracting Screen.height
    /// from both y values cancels out in the difference. The larger axis wins if it exceeds
    /// _minimumDistance, and equal lengths send nothing. The sign comes from start minus end, so a
    /// positive y sign means the pointer moved down ("Bottom") and a positive x sign means it moved
    /// left ("Left").
    /// </summary>
    private void calculateDirectionGameplay(Vector3 start, Vector3 end)
    {
        float x_diff = Mathf.Abs(start.x - end.x);
        float y_diff = Mathf.Abs(start.y - end.y);
        Vector3 pos_diff = start - end;
        // Example: start (100, -300) and end (40, -290) give x_diff 60 and y_diff 10, and
        // pos_diff.x is 60, so sign.x is 1 and GamePlay receives "Left".
        Vector3 sign = new Vector3(Mathf.Sign(pos_diff.x), Mathf.Sign(pos_diff.y), Mathf.Sign(pos_diff.z));
        if (y_diff > x_diff && y_diff > _minimumDistance)
        {
            if (sign.y > 0)
            {
                this.GetComponent<GamePlay>().swipeLeftRight("Bottom");

                Debug.Log("Left");
            }
            else if (sign.y < 0)
            {
                this.GetComponent<GamePlay>().swipeLeftRight("Top");

                Debug.Log("Right");
            }
        }
        // The two blocks test mutually exclusive conditions, so at most one direction is sent per
        // call.
        if (x_diff > y_diff && x_diff > _minimumDistance)
        {
            if (sign.x > 0)
            {
                this.GetComponent<GamePlay>().swipeLeftRight("Left");

                Debug.Log("Left");
            }
            else if (sign.x < 0)
            {
                this.GetComponent<GamePlay>().swipeLeftRight("Right");

                Debug.Log("Right");
            }
        }
    }
    /// <summary>
    /// Level-grid paging uses only the horizontal axis. A leftward move longer than 20 pixels asks
    /// levelsSwipe for the next page ("LEFT"), a rightward one for the previous page; mostly
    /// vertical moves are ignored.
    /// </summary>
    private void calculateDirection(Vector3 start, Vector3 end)
    {
        float x_diff = Mathf.Abs(start.x - end.x);
        float y_diff = Mathf.Abs(start.y - end.y);
        Vector3 pos_diff = start - end;
        Vector3 sign = new Vector3(Mathf.Sign(pos_diff.x), Mathf.Sign(pos_diff.y), Mathf.Sign(pos_diff.z));
        if (x_diff > y_diff && x_diff > _minimumDistance)
        {
            if (sign.x > 0)
            {
                levelsSwipe("LEFT");
                Debug.Log("Left");
            }
            else if (sign.x < 0)
            {
                levelsSwipe("RIGHT");
                Debug.Log("Right");
            }
        }

    }
    /// <summary>
    /// In the grid, a swipe is measured from press to release and handled once. During play, it is
    /// measured from the press to each drag event while start_pos stays at the press point, so a
    /// long drag calls calculateDirectionGameplay on every drag event past the threshold.
    /// </summary>
    void OnGUI()
    {
        // The grid is on screen only while a mode is chosen, which is when currentModeName is
        // non-empty.
        if (CURRENTMODE == Modes.MENUMODE && currentModeName != string.Empty)
        {
            switch (Event.current.type)
            {
                case EventType.MouseDown:
                    start_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y - Screen.height, Input.mousePosition.z);
                    break;
                case EventType.MouseDrag:
                    break;
                case EventType.MouseUp:
                    end_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y - Screen.height, Input.mousePosition.z);
                    calculateDirection(start_pos, end_pos);
                    break;
            }
        }
        if (CURRENTMODE == Modes.PLAYMODE)
        {
            switch (Event.current.type)
            {
                case EventType.MouseDown:
                    start_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y - Screen.height, Input.mousePosition.z);
                    break;
                case EventType.MouseDrag:
                    end_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y - Screen.height, Input.mousePosition.z);

                    calculateDirectionGameplay(start_pos, end_pos);
                    break;

            }
        }
    }

    /// <summary>
    /// Press position of the current swipe, shared by both OnGUI branches.
    /// </summary>
    private Vector3 start_pos;
    private Vector3 end_pos;
    /// <summary>
    /// Set by levelsSwipe when a page change starts. Update waits 0.5 s, calls levelsScaleUp and
    /// clears it. Choosing a level also clears it, so no grid page scales back in during play.
    /// </summary>
    private bool swipeBool;
    /// <summary>
    /// Seconds elapsed since swipeBool was set.
    /// </summary>
    float milli;
    float timer;
    /// <summary>
    /// Treats the Escape key as a back button, reveals the new grid page after the paging delay,
    /// and repeats zooming while a zoom button is held.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored while the reset confirmation is open.
            if (currentScreenName != "RESET")
                backFun(UIManager.currentScreenName);
        }

        if (swipeBool)
        {
            // Example: at 60 frames per second deltaTime is about 0.0167, so roughly 30 frames
            // pass before the new page scales up, which gives the old page's lvlscaleDown
            // animation time to play.
            if (milli < 0.5)
            {
                milli += Time.deltaTime;
            }
            else
            {
                milli = 0;
                swipeBool = false;
                levelsScaleUp();
            }
        }
        //Zoom In the game


        if (currentPressedButton == "PLUS")
        {
            // Zooming repeats every frame while both flags stay set, unlike the single step taken
            // by the PLUS and MINUS click cases.
            if (uiClicked)
            {

                GetComponent<PinchZoom>().zoomPlus();


            }
        }

        if (currentPressedButton == "MINUS")
        {
            if (uiClicked)
            {

                GetComponent<PinchZoom>().zoomMinus();

            }
        }


    }
    #region UiButtons
    /// <summary>
    /// Press and release callbacks do nothing; only clicks are handled.
    /// </summary>
    public void anyUIButtonRelease(string nameOfTheButton, GameObject clickedObject)
    {
    }
    public void anyUIButtonPress(string nameOfTheButton, GameObject clickedObject)
    {
    }

    /// <summary>
    /// Every click first plays the button sound, then the switch matches the button name.
    /// Afterwards, the name is also checked against "1" to "60" for the level grid. Screen changes
    /// set currentScreenName so that Escape in backFun mirrors the matching back button.
    /// </summary>
    public void anyUIButtonClick(string nameOfTheButton, GameObject clickedObject)
    {
        SoundSettings.soundToPlayRef = SOUNDSTOPLAY.BUTTONCLICK;
        SoundSettings.soundSettingIns.soundsPlayFun();
        switch (nameOfTheButton)
        {
            // Confirms a shuffle from the pop-up: flags GamePlay to shuffle, returns to play, and
            // plays the shuffle sound after its delay.
            case "YES":
                GamePlay.gamePlayInstance.shuffleBool = true;
                popUpWindow.SetActive(false);
                CURRENTMODE = Modes.PLAYMODE;
                playShuffleMusic();
                GamePlay.gamePlayInstance.showshuffleText();
                break;
            // currentScreenName here names the Escape step that leads back to the menu.
            case "PLAY":
                MenuWindow.SetActive(false);
                MenuBgWindow.SetActive(false);
                ModeWindow.SetActive(true);
                currentScreenName = "MODETOMENU";
                break;
            case "OPTIONS":
                MenuWindow.SetActive(false);
                MenuBgWindow.SetActive(false);
                OptionsWindow.SetActive(true);
                currentScreenName = "OPTIONS";
                break;
            case "OPTIONSTOMENU":
                MenuWindow.SetActive(true);
                MenuBgWindow.SetActive(true);
                OptionsWindow.SetActive(false);
                currentScreenName = "MENU";
                break;
            // The shop opened from the main menu shows the return-to-menu button and hides the
            // return-to-game one. HINT opens the shop the other way round.
            case "SHOPMM":
                MenuWindow.SetActive(false);
                MenuBgWindow.SetActive(false);
                ShopWindow.SetActive(true);
                hintLabel.text = noOfHints.ToString();
                ShopToGame.SetActive(false);
                shopToMainmenu.SetActive(true);
                hintLabelShop.text = "HINTS : " + noOfHints;
                break;
            case "SHOPTOMAINMENU":
                MenuWindow.SetActive(true);
                MenuBgWindow.SetActive(true);
                ShopWindow.SetActive(false);
                break;
            case "MORE":
                break;
            case "RATE":
                break;
            case "HELPTOOPTIONS":
                OptionsWindow.SetActive(true);
                HelpScroll.SetActive(false);
                HelpWindow.SetActive(false);
                BottomTopHelp.SetActive(false);
                break;
            // Returns from help opened by HELPHUD: restores the HUD, refreshes the hint count and
            // resumes PLAYMODE.
            case "HELPTOGAMEPLAY":
                CURRENTMODE = Modes.PLAYMODE;
                HelpScroll.SetActive(false);
                HelpWindow.SetActive(false);
                BottomTopHelp.SetActive(false);
                hudBottom.SetActive(true);
                hintLabel.text = noOfHints.ToString();
                hudTopRight.SetActive(true);
                hudBottomLeft.SetActive(true);
                hudtopLeft.SetActive(true);
                break;
            case "SHOPTOGAMEPLAY":
                CURRENTMODE = Modes.PLAYMODE;
                ShopWindow.SetActive(false);
                hudBottom.SetActive(true);
                hintLabel.text = noOfHints.ToString();
                hudTopRight.SetActive(true);
                hudBottomLeft.SetActive(true);
                hudtopLeft.SetActive(true);
                break;
            // Choosing a difficulty records the mode for the grid and for later reloads, stores a
            // theme number 1 to 4 for it, and lets levelsToEnable pick the starting page. For
            // KIDDIE, levelsToEnable also shows the window; the other modes show theirs here as
            // well.
            case "KIDDIE":
                currentModeName = "KIDDIE";
                currentScreenName = "LEVELSTOKIDDIE";
                ModeWindow.SetActive(false);
                PlayerPrefs.SetInt("Theme", 1);
                levelsToEnable();                
                break;
            case "EASY":
                    currentModeName = "EASY";
                    currentScreenName = "LEVELTOEASY";
                    ModeWindow.SetActive(false);
                    EasyWindow.SetActive(true);
                    levelsToEnable();
                    PlayerPrefs.SetInt("Theme", 2);
                break;
            case "NORMAL":
                    currentModeName = "NORMAL";
                    currentScreenName = "LEVELSTONORMAL";
                    ModeWindow.SetActive(false);
                    NormalWindow.SetActive(true);
                    levelsToEnable();
                    PlayerPrefs.SetInt("Theme", 3);
                break;
            case "HARD":
                    currentModeName = "HARD";
                    currentScreenName = "LEVELSTOHARD";
                    ModeWindow.SetActive(false);
                    HardWindow.SetActive(true);
                    levelsToEnable();
                    PlayerPrefs.SetInt("Theme", 4);
                break;
            case "MODETOMENU":
                currentScreenName = "MENU";
                MenuWindow.SetActive(true);
                MenuBgWindow.SetActive(true);
                ModeWindow.SetActive(false);
                break;
            // Goes back from a level grid to the mode list. Clearing currentModeName stops grid
            // swipes, and disableLevels hides all 60 buttons and the page dots.
            case "LEVELSTOKIDDIE":
                currentModeName = string.Empty;
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                KiddieWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELTOEASY":
                currentModeName = string.Empty;
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                EasyWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELSTONORMAL":
                currentModeName = string.Empty;
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                NormalWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELSTOHARD":
                currentModeName = string.Empty;
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                HardWindow.SetActive(false);
                disableLevels();
                break;
            case "UNDO":
                GamePlay.gamePlayInstance.undoFun();
                break;
            // Spends a hint only when GamePlay.hintFun reports it did something. With no hints
            // left, it opens the in-game form of the shop and pauses. The count is saved after
            // each change so it survives reloads.
            case "HINT":                
                if (noOfHints >= 1)
                {
                    if (GetComponent<GamePlay>().hintFun())
                    {
                        noOfHints--;
                        PlayerPrefs.SetString("HINT", "" + noOfHints);
                    }
                }
                else
                {
                    ShopWindow.SetActive(true);
                    hudBottom.SetActive(false);
                    hudTopRight.SetActive(false);
                    hudBottomLeft.SetActive(false);
                    hudtopLeft.SetActive(false);
                    CURRENTMODE = Modes.PAUSEMODE;
                    // Sets the count to 0 before saving, so Start's int.Parse reads a non-negative
                    // number.
                    noOfHints = 0;
                    PlayerPrefs.SetString("HINT", "" + noOfHints);
                    hintLabelShop.text = "HINTS : " + noOfHints;
                    ShopToGame.SetActive(true);
                    shopToMainmenu.SetActive(false);
                }

                hintLabel.text = noOfHints.ToString();
                break;
            // Each pack button buys a fixed entry of the local pack list: 10H is index 0, 30H 1,
            // 70H 2, 160H 3, 450H 4 and 999H 5. The guard returns early only when the list is
            // empty. The pack's amount is kept in successfulItemAmount before BuyItem is called.
            case "10H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[0].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[0] as VirtualItem).ItemId);
                break;
            case "30H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[1].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[1] as VirtualItem).ItemId);
                break;
            case "70H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[2].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[2] as VirtualItem).ItemId);
                break;
            case "160H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[3].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[3] as VirtualItem).ItemId);
                break;
            case "450H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[4].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[4] as VirtualItem).ItemId);
                break;
            case "999H":
                if (ExampleLocalStoreInfo.VirtualCurrencyPacks.Count < 1) return;
                successfulItemAmount = ExampleLocalStoreInfo.VirtualCurrencyPacks[5].CurrencyAmount;
                StoreInventory.BuyItem((ExampleLocalStoreInfo.VirtualCurrencyPacks[5] as VirtualItem).ItemId);
                break;
            case "SHUFFLE":
                GamePlay.gamePlayInstance.shuffleBool = true;
                playShuffleMusic();
                GamePlay.gamePlayInstance.showshuffleText();
                break;
            // Cycles through five themes: themeNo goes 1, 2, 3, 4, 5, and 6 wraps back to 1. Each
            // theme sets the background texture, puts the matching tile texture on every tile
            // GamePlay tracks (listGOB, deletedGOB1, deletedGOB2 and groupArray), and saves the
            // number under Theme.
            case "THEME":
                themeNo++;
                if (themeNo > 5)
                {
                    themeNo = 1;

                }
                if (themeNo == 1)
                {
                    BGGOB.renderer.material.mainTexture = theme1; 
                    for (int i = 0; i < GamePlay.gamePlayInstance.listGOB.Count; i++)
                    {
                        GamePlay.gamePlayInstance.listGOB[i].renderer.material.mainTexture = uiTexture1;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB1.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB1[i].renderer.material.mainTexture = uiTexture1;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB2.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB2[i].renderer.material.mainTexture = uiTexture1;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.groupArray.Length; i++)
                    {
                        GamePlay.gamePlayInstance.groupArray[i].renderer.material.mainTexture = uiTexture1;
                    }
                    
                    PlayerPrefs.SetInt("Theme", 1);
                }
                if (themeNo == 2)
                {
                   
                    BGGOB.renderer.material.mainTexture = theme2;
                    for (int i = 0; i < GamePlay.gamePlayInstance.listGOB.Count; i++)
                    {
                        GamePlay.gamePlayInstance.listGOB[i].renderer.material.mainTexture = uiTexture2;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB1.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB1[i].renderer.material.mainTexture = uiTexture2;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB2.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB2[i].renderer.material.mainTexture = uiTexture2;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.groupArray.Length; i++)
                    {
                        GamePlay.gamePlayInstance.groupArray[i].renderer.material.mainTexture = uiTexture2;
                    }                    
                    PlayerPrefs.SetInt("Theme", 2);
                }
                if (themeNo == 3)
                {
                   
                    BGGOB.renderer.material.mainTexture = theme3;
                    for (int i = 0; i < GamePlay.gamePlayInstance.listGOB.Count; i++)
                    {
                        GamePlay.gamePlayInstance.listGOB[i].renderer.material.mainTexture = uiTexture3;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB1.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB1[i].renderer.material.mainTexture = uiTexture3;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB2.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB2[i].renderer.material.mainTexture = uiTexture3;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.groupArray.Length; i++)
                    {
                        GamePlay.gamePlayInstance.groupArray[i].renderer.material.mainTexture = uiTexture3;
                    }                    
                    PlayerPrefs.SetInt("Theme", 3);
                }
                if (themeNo == 4)
                {
                   
                    BGGOB.renderer.material.mainTexture = theme4;
                    for (int i = 0; i < GamePlay.gamePlayInstance.listGOB.Count; i++)
                    {
                        GamePlay.gamePlayInstance.listGOB[i].renderer.material.mainTexture = uiTexture4;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB1.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB1[i].renderer.material.mainTexture = uiTexture4;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB2.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB2[i].renderer.material.mainTexture = uiTexture4;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.groupArray.Length; i++)
                    {
                        GamePlay.gamePlayInstance.groupArray[i].renderer.material.mainTexture = uiTexture4;
                    }
                   
                    PlayerPrefs.SetInt("Theme", 4);
                }
                if (themeNo == 5)
                {
                   
                    BGGOB.renderer.material.mainTexture = theme5;
                    for (int i = 0; i < GamePlay.gamePlayInstance.listGOB.Count; i++)
                    {
                        GamePlay.gamePlayInstance.listGOB[i].renderer.material.mainTexture = uiTexture5;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB1.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB1[i].renderer.material.mainTexture = uiTexture5;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.deletedGOB2.Count; i++)
                    {
                        GamePlay.gamePlayInstance.deletedGOB2[i].renderer.material.mainTexture = uiTexture5;
                    }
                    for (int i = 0; i < GamePlay.gamePlayInstance.groupArray.Length; i++)
                    {
                        GamePlay.gamePlayInstance.groupArray[i].renderer.material.mainTexture = uiTexture5;
                    }
                    
                    PlayerPrefs.SetInt("Theme", 5);
                }
                break;
            // Opens the reset confirmation. currentScreenName "RESET" makes Update ignore Escape
            // while it is open.
            case "RESET":
                
                ResetWindow.SetActive(true);
                OptionsWindow.SetActive(false);
                currentScreenName = "RESET";
                break;
            // Setting INIT to "f" makes setReset rerun the first-run defaults: hints go back to
            // 30, every level is locked except level 1 of each mode, and sound and music are
            // turned on.
            case "ResetYes":
                ResetWindow.SetActive(false);
                OptionsWindow.SetActive(true);
                PlayerPrefs.SetString("INIT", "f");
                setReset();
                currentScreenName = "OPTIONS";
                break;
            case "ResetNo":
                ResetWindow.SetActive(false);
                OptionsWindow.SetActive(true);
                currentScreenName = "OPTIONS";
                break;
            case "HELP":
                OptionsWindow.SetActive(false);
                HelpScroll.SetActive(true);
                HelpWindow.SetActive(true);
                BottomTopHelp.SetActive(true);
                helpToOptions.SetActive(true);
                helpToGameplay.SetActive(false);
                break;
            case "HELPHUD":

                HelpScroll.SetActive(true);
                HelpWindow.SetActive(true);
                BottomTopHelp.SetActive(true);
                helpToOptions.SetActive(false);
                helpToGameplay.SetActive(true);
                hudBottom.SetActive(false);
                hudTopRight.SetActive(false);
                hudBottomLeft.SetActive(false);
                hudtopLeft.SetActive(false);
                CURRENTMODE = Modes.PAUSEMODE;
                break;
            // Hides the HUD, shows the pause window, tells GamePlay to pause, moves the selection
            // glow to (0, -20, 0), refreshes the level title and pauses music.
            case "PAUSE":
                CURRENTMODE = Modes.PAUSEMODE;
                hudBottom.SetActive(false);
                hudTopRight.SetActive(false);
                hudBottomLeft.SetActive(false);
                hudtopLeft.SetActive(false);
                pauseWindow.SetActive(true);
                GamePlay.gamePlayInstance.pauseClick();
                GamePlay.gamePlayInstance.selectedGlowGOB.transform.position = new Vector3(0f, -20f, 0);
                levelName();
                currentScreenName = "RESUME";
                mainCam.audio.Pause();
                break;
            // Music resumes only when the MUSIC pref is "TRUE", so a player who turned music off
            // stays in silence after unpausing. currentScreenName "PAUSE" lets Escape pause again.
            case "RESUME":
                CURRENTMODE = Modes.PLAYMODE;
                hudBottom.SetActive(true);
                hintLabel.text = noOfHints.ToString();
                hudTopRight.SetActive(true);
                hudBottomLeft.SetActive(true);
                hudtopLeft.SetActive(true);
                pauseWindow.SetActive(false);
                GamePlay.gamePlayInstance.resumeClick();
                currentScreenName = "PAUSE";
                if (PlayerPrefs.GetString("MUSIC") == "TRUE")
                {
                    mainCam.audio.Play();
                }
                else if (PlayerPrefs.GetString("MUSIC") == "FALSE")
                {
                    mainCam.audio.Pause();
                }
                break;
            // Resets level and game state, then reloads scene 0 with RESTART "t" and MENU "f", so
            // Start's restart branch rebuilds currentLevelName.
            case "RESTART":
                LevelInformation.instance.reset();
                GamePlay.gamePlayInstance.reStart();

                PlayerPrefs.SetString("RESTART", "t");
                PlayerPrefs.SetString("MENU", "f");
                currentScreenName = "PAUSE";
                Application.LoadLevel(0);
                break;
            // Same reload as RESTART, except nextLevelData first computes and unlocks the next
            // level, and the three static current-level fields are overwritten so the restart
            // branch loads that level.
            case "NEXTLEVEL":
                LevelInformation.instance.reset();
                GamePlay.gamePlayInstance.reStart();

                PlayerPrefs.SetString("RESTART", "t");
                PlayerPrefs.SetString("MENU", "f");
                currentScreenName = "PAUSE";
                nextLevelData();
                currentModeName = nextModeName;
                currentLevelName = nextLevelName;
                currentLevelNo = nextCurrentLevelNo;
                Application.LoadLevel(0);

                break;
            // Reloading with MENU "t" makes Start show the main menu.
            case "MAIN MENU":
                PlayerPrefs.SetString("RESTART", "f");
                PlayerPrefs.SetString("MENU", "t");
                currentScreenName = "MENU";
                Application.LoadLevel(0);
                break;
            // All three flags are set so that only Start's LEVELS branch matches; it reopens the
            // grid of the still-set currentModeName.
            case "LEVELS":
                PlayerPrefs.SetString("RESTART", "f");
                PlayerPrefs.SetString("MENU", "f");
                PlayerPrefs.SetString("LEVELS", "t");
                Application.LoadLevel(0);
                break;
            // Toggles GamePlay's highlight mode and has GamePlay rerun TilesBlocking for the new
            // state.
            case "HIGHLIGHT":
                if (!GamePlay.gamePlayInstance.highLightMode)
                {

                    GamePlay.gamePlayInstance.highLightMode = true;
                    GamePlay.gamePlayInstance.TilesBlocking();
                }
                else
                {
                    GamePlay.gamePlayInstance.highLightMode = false;
                    GamePlay.gamePlayInstance.TilesBlocking();
                }
                break;
            // A click zooms one step; Update repeats the zoom while the button is held.
            case "PLUS":
                Debug.Log("Plus");
                GetComponent<PinchZoom>().zoomPlus();
                break;
            case "MINUS":
                Debug.Log("Minus");
                GetComponent<PinchZoom>().zoomMinus();
                break;
            default:
                break;
        }
        // Levels scene buttons
        if (nameOfTheButton == "1" || nameOfTheButton == "2" || nameOfTheButton == "3"
        || nameOfTheButton == "4" || nameOfTheButton == "5" || nameOfTheButton == "6" || nameOfTheButton == "7" || nameOfTheButton == "8" || nameOfTheButton == "9" || nameOfTheButton == "10"
        || nameOfTheButton == "11" || nameOfTheButton == "12" || nameOfTheButton == "13" || nameOfTheButton == "14" || nameOfTheButton == "15"
        || nameOfTheButton == "16" || nameOfTheButton == "17" || nameOfTheButton == "18" || nameOfTheButton == "19" || nameOfTheButton == "20"
        || nameOfTheButton == "21" || nameOfTheButton == "22" || nameOfTheButton == "23" || nameOfTheButton == "24" || nameOfTheButton == "25"
        || nameOfTheButton == "26" || nameOfTheButton == "27" || nameOfTheButton == "28" || nameOfTheButton == "29" || nameOfTheButton == "30"
        || nameOfTheButton == "31" || nameOfTheButton == "32" || nameOfTheButton == "33" || nameOfTheButton == "34" || nameOfTheButton == "35"
        || nameOfTheButton == "36" || nameOfTheButton == "37" || nameOfTheButton == "38" || nameOfTheButton == "39" || nameOfTheButton == "40"
        || nameOfTheButton == "41" || nameOfTheButton == "42" || nameOfTheButton == "43" || nameOfTheButton == "44" || nameOfTheButton == "45"
        || nameOfTheButton == "46" || nameOfTheButton == "47" || nameOfTheButton == "48" || nameOfTheButton == "49" || nameOfTheButton == "50"

        || nameOfTheButton == "51" || nameOfTheButton == "52" || nameOfTheButton == "53" || nameOfTheButton == "54" || nameOfTheButton == "55"

        || nameOfTheButton == "56" || nameOfTheButton == "57" || nameOfTheButton == "58" || nameOfTheButton == "59" || nameOfTheButton == "60")
        {
            // Only a button whose child sprite is "levelselection_button" starts a level; with any
            // other sprite the click does nothing. The mode letter plus the button name forms the
            // PlayerPrefs key, so EASY and "7" give "E7".
            if (clickedObject.GetComponentInChildren<UISprite>().spriteName == "levelselection_button")
            {
                // Example for mode KIDDIE and button "5": currentLevelName becomes "K5",
                // currentLevelNo is the mode's word plus " 5", and LevelInformation switches to
                // "K5" before levelInit starts play. currentScreenName "PAUSE" makes Escape pause.
                if (currentModeName == "KIDDIE")
                {
					swipeBool = false;
                    Debug.Log("KIDDIE : " + nameOfTheButton);
                    currentLevelName = "K" + nameOfTheButton;
                    currentLevelNo = "JellyBean " + nameOfTheButton;
                    LevelInformation.instance.switchLevel("K" + nameOfTheButton);
                    levelInit();
                    currentScreenName = "PAUSE";
                }
                if (currentModeName == "EASY")
                {
					swipeBool = false;
                    Debug.Log("EASY : " + nameOfTheButton);
                    currentLevelName = "E" + nameOfTheButton;
                    currentLevelNo = "ChocoChunk " + nameOfTheButton;
                    LevelInformation.instance.switchLevel("E" + nameOfTheButton);
                    levelInit();
                    currentScreenName = "PAUSE";
                }
                if (currentModeName == "NORMAL")
                {
					swipeBool = false;
                    currentLevelName = "N" + nameOfTheButton;
                    currentLevelNo = "SugarRush " + nameOfTheButton;
                    LevelInformation.instance.switchLevel("N" + nameOfTheButton);
                    levelInit();
                    currentScreenName = "PAUSE";
                }
                if (currentModeName == "HARD")
                {
					swipeBool = false;
                    currentLevelName = "H" + nameOfTheButton;
                    currentLevelNo = "CandyCrunch " + nameOfTheButton;
                    LevelInformation.instance.switchLevel("H" + nameOfTheButton);
                    levelInit();
                    currentScreenName = "PAUSE";
                }
            }
        }

    }
    #endregion
    #region ELEMENTFUNCTIONS

    /// <summary>
    /// Reads the number after the space in currentLevelNo, adds one, and builds the next key and
    /// display string from the mode's letter and word. The last level (30, or 60 for HARD) maps to
    /// itself. A locked next level ("f") is opened as "t.0"; an already opened one keeps its stars.
    /// </summary>
    public void nextLevelData()
    {

        switch (currentModeName)
        {
            case "KIDDIE":
                // Only the number after the space is parsed, so the word before it has no effect
                // on the result.
                string[] splitValues = currentLevelNo.Split(' ');
                int tempLevelNo = int.Parse(splitValues[1]);
                nextModeName = currentModeName;
                tempLevelNo++;
                if (tempLevelNo <= 30)
                {
                    nextLevelName = "K" + tempLevelNo;
                    nextCurrentLevelNo = "JellyBite " + tempLevelNo;
                    if (PlayerPrefs.GetString(nextLevelName) == "f") PlayerPrefs.SetString(nextLevelName, "t.0");
                }
                else
                {
                    nextLevelName = "K" + 30;
                    nextCurrentLevelNo = "JellyBite " + 30;
                }
                break;
            case "EASY":
                // Example: "ChocoChunk 12" gives 13, so nextLevelName is "E13", and if "E13" held
                // "f" it becomes "t.0". From 30 the result stays "E30".
                string[] splitValues1 = currentLevelNo.Split(' ');
                int tempLevelNo1 = int.Parse(splitValues1[1]);
                nextModeName = currentModeName;
                tempLevelNo1++;
                if (tempLevelNo1 <= 30)
                {
                    nextLevelName = "E" + tempLevelNo1;
                    nextCurrentLevelNo = "ChocoChunk " + tempLevelNo1;
                    if (PlayerPrefs.GetString(nextLevelName) == "f") PlayerPrefs.SetString(nextLevelName, "t.0");
                }
                else
                {
                    nextLevelName = "E" + 30;
                    nextCurrentLevelNo = "ChocoChunk " + 30;
                }
                break;
            case "NORMAL":
                string[] splitValues2 = currentLevelNo.Split(' ');
                Debug.Log("current level: " + splitValues2[0]);
                Debug.Log("current level: " + splitValues2[1]);
                int tempLevelNo2 = int.Parse(splitValues2[1]);
                nextModeName = currentModeName;
                tempLevelNo2++;
                if (tempLevelNo2 <= 30)
                {
                    nextLevelName = "N" + tempLevelNo2;
                    nextCurrentLevelNo = "SugarRush " + tempLevelNo2;
                    if (PlayerPrefs.GetString(nextLevelName) == "f") PlayerPrefs.SetString(nextLevelName, "t.0");
                }
                else
                {
                    nextLevelName = "N" + 30;
                    nextCurrentLevelNo = "SugarRush " + 30;
                }
                break;
            case "HARD":
                string[] splitValues3 = currentLevelNo.Split(' ');
                Debug.Log("data - 0 " + splitValues3[0]);
                Debug.Log("data - 1 " + splitValues3[1]);

                int tempLevelNo3 = int.Parse(splitValues3[1]);
                nextModeName = currentModeName;
                tempLevelNo3++;
                // Hard mode has 60 levels, so its cap is 60 rather than 30.
                if (tempLevelNo3 <= 60)
                {
                    nextLevelName = "H" + tempLevelNo3;
                    nextCurrentLevelNo = "CandyCrunch " + tempLevelNo3;
                    if (PlayerPrefs.GetString(nextLevelName) == "f") PlayerPrefs.SetString(nextLevelName, "t.0");
                }
                else
                {
                    nextLevelName = "H" + 60;
                    nextCurrentLevelNo = "CandyCrunch " + 60;
                }
                break;
        }

    }
    /// <summary>
    /// Returns the lock part of a level entry: "t.3" gives "t", "f" gives "f", and a missing key
    /// gives an empty string. Any mode other than the four gives an empty string.
    /// </summary>
    string tfForLevels(string levelName_, string mode_)
    {
        switch (mode_)
        {
            case "KIDDIE":
            case "EASY":
            case "NORMAL":
            case "HARD":
                return PlayerPrefs.GetString(levelName_).Split('.')[0];
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Plays the shuffle sound half a second later, and only when SOUND is "TRUE". The sound plays
    /// on this component's own AudioSource.
    /// </summary>
    public void playShuffleMusic()
    {
        if (PlayerPrefs.GetString("SOUND") == "TRUE")
        {
            StartCoroutine(PlaySoundAfter(0.5f));
        }
    }
    IEnumerator PlaySoundAfter(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        audio.PlayOneShot(Shufflesound);
    }
    /// <summary>
    /// Called by Update 0.5 s after a page change. It activates the 15 buttons of the page named in
    /// currentScreenNo and plays their lvlscaleup animation; an unknown value does nothing.
    /// </summary>
    private void levelsScaleUp()
    {
        Debug.Log(" levelsScaleUp currentScreenNo : " + currentScreenNo);
        switch (currentScreenNo)
        {
            case "SCREENONE":
                for (int i = 0; i < 15; i++)
                {
                    allLevelsArray[i].SetActive(true);
                    allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                }
                break;
            case "SCREENTWO":
                for (int j = 15; j < 30; j++)
                {
                    allLevelsArray[j].SetActive(true);
                    allLevelsArray[j].GetComponent<Animation>().Play("lvlscaleup");
                }
                break;
            case "SCREENTHREE":
                for (int k = 30; k < 45; k++)
                {
                    allLevelsArray[k].SetActive(true);
                    allLevelsArray[k].GetComponent<Animation>().Play("lvlscaleup");
                }
                break;
            case "SCREENFOUR":
                for (int l = 45; l < 60; l++)
                {
                    allLevelsArray[l].SetActive(true);
                    allLevelsArray[l].GetComponent<Animation>().Play("lvlscaleup");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// LEFT moves to the next page, RIGHT to the previous one. The three 30-level modes have two
    /// pages marked by dot2 and dot3; HARD has four marked by dot1 to dot4. A page change updates
    /// the dot sprites, plays lvlscaleDown on the outgoing page, and sets swipeBool so Update
    /// reveals the new page after 0.5 s. A swipe past the first or last page matches no case and
    /// does nothing.
    /// </summary>
    public void levelsSwipe(string leftRight)
    {
        switch (currentModeName)
        {
            case "KIDDIE":
            case "EASY":
            case "NORMAL":
                if (leftRight == "LEFT")
                {
                    switch (currentScreenNo)
                    {
                        case "SCREENONE":
                            currentScreenNo = "SCREENTWO";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            swipeBool = true;
                            for (int i = 0; i < 15; i++)
                            {
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (leftRight == "RIGHT")
                {
                    switch (currentScreenNo)
                    {
                        case "SCREENTWO":
                            currentScreenNo = "SCREENONE";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            swipeBool = true;
                            for (int i = 15; i < 30; i++)
                            {
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;
            case "HARD":
                Debug.Log(" levelsSwipe currentScreenNo : " + currentScreenNo);
                Debug.Log("leftRight " + leftRight);

                if (leftRight == "LEFT")
                {
                    switch (currentScreenNo)
                    {
                        case "SCREENONE":
                            currentScreenNo = "SCREENTWO";
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            swipeBool = true;
                            for (int i = 0; i < 15; i++)
                            {
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        case "SCREENTWO":
                            currentScreenNo = "SCREENTHREE";
                            swipeBool = true;
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            for (int i = 15; i < 30; i++)
                            {
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        case "SCREENTHREE":
                            currentScreenNo = "SCREENFOUR";
                            swipeBool = true;
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            for (int i = 30; i < 45; i++)
                            {
                                allLevelsArray[i].SetActive(true);
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (leftRight == "RIGHT")
                {
                    switch (currentScreenNo)
                    {
                        case "SCREENFOUR":
                            currentScreenNo = "SCREENTHREE";
                            swipeBool = true;
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            for (int i = 45; i < 60; i++)
                            {
                                allLevelsArray[i].SetActive(true);
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        case "SCREENTHREE":
                            currentScreenNo = "SCREENTWO";
                            swipeBool = true;
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            for (int i = 30; i < 45; i++)
                            {
                                allLevelsArray[i].SetActive(true);
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        case "SCREENTWO":
                            currentScreenNo = "SCREENONE";
                            swipeBool = true;
                            dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                            dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                            for (int i = 15; i < 30; i++)
                            {
                                allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Hides every grid button and all four page dots. Used when leaving a grid and when a level
    /// starts.
    /// </summary>
    private void disableLevels()
    {
        for (int i = 0; i < allLevelsArray.Length; i++)
        {
            allLevelsArray[i].SetActive(false);
        }
        dot1.SetActive(false);
        dot2.SetActive(false);
        dot3.SetActive(false);
        dot4.SetActive(false);
    }
    /// <summary>
    /// Opens the grid for currentModeName on a page chosen from the lock flag of level 15, and for
    /// HARD also levels 30 and 45. The chosen page's 15 buttons are activated and scaled up, all
    /// others get lvlscaleDown, and the dots are set to match.
    /// </summary>
    void levelsToEnable()
    {
        switch (currentModeName)
        {
            case "KIDDIE":
                currentScreenName = "LEVELSTOKIDDIE";
                dot1.SetActive(false);
                dot2.SetActive(true);
                dot3.SetActive(true);
                dot4.SetActive(false);
                KiddieWindow.SetActive(true);
                // Example: if "K15" holds "t.2", tfForLevels returns "t" and the grid opens on
                // page two (indexes 15-29); if it holds "f", the grid opens on page one.
                if (tfForLevels("K15", "KIDDIE") == "t")
                {
                    currentScreenNo = "SCREENTWO";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 15 && i < 30)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("K15", "KIDDIE") == "f")
                {
                    currentScreenNo = "SCREENONE";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 0 && i < 15)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                break;
            case "EASY":
                currentScreenName = "LEVELTOEASY";
                dot1.SetActive(false);
                dot2.SetActive(true);
                dot3.SetActive(true);
                dot4.SetActive(false);
                EasyWindow.SetActive(true);
                if (tfForLevels("E15", "EASY") == "t")
                {
                    currentScreenNo = "SCREENTWO";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 15 && i < 30)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("E15", "EASY") == "f")
                {
                    currentScreenNo = "SCREENONE";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 0 && i < 15)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                break;
            case "NORMAL":
                currentScreenName = "LEVELSTONORMAL";
                dot1.SetActive(false);
                dot2.SetActive(true);
                dot3.SetActive(true);
                dot4.SetActive(false);
                NormalWindow.SetActive(true);
                if (tfForLevels("N15", "NORMAL") == "t")
                {
                    currentScreenNo = "SCREENTWO";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 15 && i < 30)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("N15", "NORMAL") == "f")
                {
                    currentScreenNo = "SCREENONE";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 0 && i < 15)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                break;
            case "HARD":
                currentScreenName = "LEVELSTOHARD";
                dot1.SetActive(true);
                dot2.SetActive(true);
                dot3.SetActive(true);
                dot4.SetActive(true);
                HardWindow.SetActive(true);
                // Checked from the furthest page back: H45 open gives page four, otherwise H30
                // open gives page three, otherwise H15 open gives page two, otherwise H15 locked
                // gives page one. The last two branches run only when H15's flag is neither "t"
                // nor "f", for example when the key is missing.
                if (tfForLevels("H45", "HARD") == "t")
                {
                    currentScreenNo = "SCREENFOUR";
                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 45 && i < 60)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("H30", "HARD") == "t")
                {
                    currentScreenNo = "SCREENTHREE";
                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 30 && i < 45)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("H15", "HARD") == "t")
                {
                    currentScreenNo = "SCREENTWO";
                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 15 && i < 30)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("H15", "HARD") == "f")
                {
                    currentScreenNo = "SCREENONE";

                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 0 && i < 15)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("H30", "HARD") == "f")
                {
                    currentScreenNo = "SCREENTWO";
                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 15 && i < 30)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                else if (tfForLevels("H45", "HARD") == "f")
                {
                    currentScreenNo = "SCREENTHREE";
                    dot1.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot2.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    dot3.GetComponentInChildren<UISprite>().spriteName = "nav_candyon";
                    dot4.GetComponentInChildren<UISprite>().spriteName = "nav_candyoff";
                    for (int i = 0; i < allLevelsArray.Length; i++)
                    {
                        if (i >= 30 && i < 45)
                        {
                            allLevelsArray[i].SetActive(true);
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleup");
                        }
                        else
                        {
                            allLevelsArray[i].GetComponent<Animation>().Play("lvlscaleDown");
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// Ends a level with a star count: updates the GameOverCount pref, raises gameover, saves
    /// "t.&lt;stars&gt;" for the current level, then shows the game-over window with the Next
    /// button, level title and one to three stars.
    /// </summary>
    public void gameOver(int noOfStars)
    {
        // GameOverCount cycles through 1, 2, 0: from a stored 2 it becomes 3 and is saved, then
        // the next check sees 3 and stores 0.
        gameovercount = PlayerPrefs.GetInt("GameOverCount");
        if (PlayerPrefs.GetInt("GameOverCount") < 3)
        {
            gameovercount++;
            PlayerPrefs.SetInt("GameOverCount", gameovercount);
        }
        if (PlayerPrefs.GetInt("GameOverCount") == 3)
        {
            PlayerPrefs.SetInt("GameOverCount", 0);
        }
        if (gameover != null)
        {
            gameover();
        }
        // Overwrites the entry even if a higher star count was stored earlier.
        PlayerPrefs.SetString(currentLevelName, "t." + noOfStars);
        Debug.Log("currentLevelName: " + currentLevelName);
        string[] splitValues = currentLevelNo.Split(' ');
        Debug.Log("current level:" + splitValues[0] + " " + splitValues[1]);
        string currentLvlNo = splitValues[1];
        // Hides Next on the mode's last level, 60 for HARD and 30 otherwise, by comparing the
        // number token as a string.
        if (currentLvlNo == (currentModeName == "HARD" ? "60" : "30"))
        {
            Nextbutton.gameObject.SetActive(false);
        }
        else
        {
            Nextbutton.gameObject.SetActive(true);
        }
        gameOverWindow.SetActive(true);
        ModeWindow.SetActive(false);
        KiddieWindow.SetActive(false);
        pauseWindow.SetActive(false);
        hudBottom.SetActive(false);
        hudTopRight.SetActive(false);
        hudBottomLeft.SetActive(false);
        hudtopLeft.SetActive(false);
        levelName();

        

       
        SoundSettings.soundToPlayRef = SOUNDSTOPLAY.FIRECLICK;
        SoundSettings.soundSettingIns.soundsPlayFun();
        // Only counts 1, 2 or 3 change the star sprites; any other count leaves them as they were.
        if (noOfStars == 1)
        {
            GameOverStars[0].gameObject.SetActive(true); GameOverStars[1].gameObject.SetActive(false); GameOverStars[2].gameObject.SetActive(false);
        }
        else if (noOfStars == 2)
        {
            GameOverStars[0].gameObject.SetActive(true); GameOverStars[1].gameObject.SetActive(true); GameOverStars[2].gameObject.SetActive(false);
        }
        else if (noOfStars == 3)
        {
            GameOverStars[0].gameObject.SetActive(true); GameOverStars[1].gameObject.SetActive(true); GameOverStars[2].gameObject.SetActive(true);
        }
    }
    #region auxiliaryFunctions
    /// <summary>
    /// Switches from the grid to play after the click handler has already pointed LevelInformation
    /// at the level. It hides menus, shows the HUD and zoom label, has GamePlay build the level,
    /// enters PLAYMODE and applies the theme.
    /// </summary>
    private void levelInit()
    {
        ModeWindow.SetActive(false);
        KiddieWindow.SetActive(false);
        EasyWindow.SetActive(false);
        NormalWindow.SetActive(false);
        HardWindow.SetActive(false);
        pauseWindow.SetActive(false);
        hudBottom.SetActive(true);
        hintLabel.text = noOfHints.ToString();
        hudTopRight.SetActive(true);
        hudBottomLeft.SetActive(true);
        hudtopLeft.SetActive(true);
        ZoomLabel.gameObject.SetActive(true);
        disableLevels();
        GamePlay.gamePlayInstance.init();
        CURRENTMODE = Modes.PLAYMODE;
        dot1.SetActive(false);
        dot2.SetActive(false);
        dot3.SetActive(false);
        dot4.SetActive(false);
        GamePlay.gamePlayInstance.SetTheme();
    }
    /// <summary>
    /// Shows the main menu in MENUMODE with every other window and the HUD hidden.
    /// </summary>
    private void mainMenu()
    {
        CURRENTMODE = Modes.MENUMODE;
        MenuWindow.SetActive(true);
        MenuBgWindow.SetActive(true);
        ModeWindow.SetActive(false);
        KiddieWindow.SetActive(false);
        EasyWindow.SetActive(false);
        NormalWindow.SetActive(false);
        HardWindow.SetActive(false);
        pauseWindow.SetActive(false);
        hudBottom.SetActive(false);
        hudTopRight.SetActive(false);
        hudBottomLeft.SetActive(false);
        hudtopLeft.SetActive(false);
    }
    /// <summary>
    /// Rebuilds play after a reload. LevelInformation is initialized and switched to the static
    /// currentLevelName before GamePlay.init, the same order levelInit relies on when a level is
    /// picked from the grid.
    /// </summary>
    private void reStartHud()
    {
        CURRENTMODE = Modes.PLAYMODE;
        Debug.Log("Current Level name : " + currentLevelName);
        LevelInformation.instance.init();
        LevelInformation.instance.switchLevel(UIManager.currentLevelName);
        GamePlay.gamePlayInstance.init();
        GamePlay.gamePlayInstance.SetTheme();
        gameOverWindow.SetActive(false);
        MenuWindow.SetActive(false);
        MenuBgWindow.SetActive(false);
        ModeWindow.SetActive(false);
        KiddieWindow.SetActive(false);
        EasyWindow.SetActive(false);
        NormalWindow.SetActive(false);
        HardWindow.SetActive(false);
        pauseWindow.SetActive(false);
        hudBottom.SetActive(true);
        hintLabel.text = noOfHints.ToString();
        hudTopRight.SetActive(true);
        hudBottomLeft.SetActive(true);
        hudtopLeft.SetActive(true);
        dot1.SetActive(false);
        dot2.SetActive(false);
        dot3.SetActive(false);
        dot4.SetActive(false);
    }
    /// <summary>
    /// Reopens the level grid after a reload. Level data and GamePlay are initialized, menus and
    /// HUD are hidden, and levelsToEnable opens the grid of the static currentModeName in MENUMODE
    /// so grid swipes work.
    /// </summary>
    private void levelsScreen()
    {
        CURRENTMODE = Modes.MENUMODE;
        Debug.Log("Current Level name : " + currentLevelName);
        LevelInformation.instance.init();
        GamePlay.gamePlayInstance.init();
        GamePlay.gamePlayInstance.SetTheme();
        MenuWindow.SetActive(false);
        MenuBgWindow.SetActive(false);
        KiddieWindow.SetActive(false);
        EasyWindow.SetActive(false);
        NormalWindow.SetActive(false);
        HardWindow.SetActive(false);
        pauseWindow.SetActive(false);
        hudBottom.SetActive(false);
        hudTopRight.SetActive(false);
        hudBottomLeft.SetActive(false);
        hudtopLeft.SetActive(false);
        levelsToEnable();
    }
    /// <summary>
    /// Escape-key counterpart of the back buttons, keyed by currentScreenName. The grid cases
    /// return to the mode list but, unlike the grid back buttons, leave currentModeName set.
    /// "PAUSE" opens the pause window and hides any pop-up, help, shop or game-over window, and
    /// "MENU" asks to quit. Names with no case are ignored.
    /// </summary>
    private void backFun(string previousScreen)
    {
        switch (previousScreen)
        {
            case "MODETOMENU":
                MenuWindow.SetActive(true);
                MenuBgWindow.SetActive(true);
                ModeWindow.SetActive(false);
                currentScreenName = "MENU";
                break;
            case "LEVELSTOKIDDIE":
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                KiddieWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELTOEASY":
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                EasyWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELSTONORMAL":
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                NormalWindow.SetActive(false);
                disableLevels();
                break;
            case "LEVELSTOHARD":
                currentScreenName = "MODETOMENU";
                ModeWindow.SetActive(true);
                HardWindow.SetActive(false);
                disableLevels();
                break;
            case "PAUSE":
                currentScreenName = "RESUME";
                CURRENTMODE = Modes.PAUSEMODE;
                hudBottom.SetActive(false);
                hudTopRight.SetActive(false);
                hudBottomLeft.SetActive(false);
                hudtopLeft.SetActive(false);
                pauseWindow.SetActive(true);
                popUpWindow.SetActive(false);
                gameOverWindow.SetActive(false);
                HelpWindow.SetActive(false);
                HelpScroll.SetActive(false);
                BottomTopHelp.SetActive(false);
                ShopWindow.SetActive(false);
                GamePlay.gamePlayInstance.pauseClick();
                GamePlay.gamePlayInstance.selectedGlowGOB.transform.position = new Vector3(0f, -20f, 0);
                levelName();
                mainCam.audio.Pause();
                break;
            case "OPTIONS":
                MenuWindow.SetActive(true);
                MenuBgWindow.SetActive(true);
                OptionsWindow.SetActive(false);
                currentScreenName = "MENU";
                break;
            case "MENU":
                ConformationScreen.SetActive(true);
                break;
        }
    }
    private void exitYesClicked(GameObject go)
    {
        Application.Quit();
    }
    /// <summary>
    /// Dismisses the quit prompt and keeps the menu input mode.
    /// </summary>
    private void exitNoClicked(GameObject go)
    {
        uiInstance.CURRENTMODE = Modes.MENUMODE;
        ConformationScreen.SetActive(false);
    }

    /// <summary>
    /// Fills levelNameLabel and levelnamelabelgo with a per-mode phrase and the number token of
    /// currentLevelNo. With no mode set, only levelNameLabel changes, to "default".
    /// </summary>
    private void levelName()
    {
        string[] splitValues;
        switch (currentModeName)
        {
            case "KIDDIE":
                splitValues = currentLevelNo.Split(' ');

                levelNameLabel.text = "Jelly  Bite  " + splitValues[1];
                levelnamelabelgo.text = "Jelly  Bean  " + splitValues[1];
                break;
            case "EASY":
                splitValues = currentLevelNo.Split(' ');
                levelNameLabel.text = "Chock  Chuck  " + splitValues[1];
                levelnamelabelgo.text = "Chock  Chuck  " + splitValues[1];
                break;
            case "NORMAL":
                splitValues = currentLevelNo.Split(' ');
                levelNameLabel.text = "Sugar  Rush  " + splitValues[1];
                levelnamelabelgo.text = "Sugar  Rush  " + splitValues[1];
                break;
            case "HARD":
                splitValues = currentLevelNo.Split(' ');
                levelNameLabel.text = "Candy  Crush  " + splitValues[1];
                levelnamelabelgo.text = "Candy  Crush  " + splitValues[1];
                break;
            default:
                levelNameLabel.text = "default";
                break;
        }
    }
    #endregion

    /// <summary>
    /// Hides the zoom label and clears ZoomLabelFirstTime; levelInit shows the label again at the
    /// start of each level.
    /// </summary>
    public void hideZoomLabel()
    {
        // Hide the Zoom Label anchored UILabel
        ZoomLabel.gameObject.SetActive(false);
        ZoomLabelFirstTime = false;
    }
}
