/// <summary>
/// Controls the main menu scene: each frame it shows the menu screen, the level screen or the quit
/// dialog according to the static showlevelscreen and isQuit flags. The Escape key moves between
/// these panels and pauses time while the quit dialog is open. Start records share and sound
/// settings in PlayerPrefs, and Main loads button and title textures from Resources by name. The
/// static flags keep their values across scene loads and can be set by other scripts.
/// </summary>
[System.Serializable]
public class MenuScript : UnityEngine.MonoBehaviour
{
    private UnityEngine.Texture2D mainMenuBtnBG;
    private UnityEngine.Texture missionBtn;
    private UnityEngine.Texture helpBtn;
    private UnityEngine.Texture helpText;
    private UnityEngine.Texture startBtn;
    private UnityEngine.Texture instructionBG;
    private UnityEngine.Texture backText;
    public UnityEngine.Texture musicOnText;
    public UnityEngine.Texture musicOffText;
    private UnityEngine.Texture texShare;
    private UnityEngine.Texture texApp;
    public UnityEngine.Texture texSoundOn;
    public UnityEngine.Texture texSoundOff;
    private UnityEngine.Texture texTitle;
    private UnityEngine.Texture texBG;
    private UnityEngine.Texture levellocked;
    private UnityEngine.Texture texQuit;
    private UnityEngine.Texture backbutton;
    private UnityEngine.Texture texTryMe;
    private UnityEngine.Texture quittexttitle;
    private UnityEngine.Texture missiontexttitle;
    public UnityEngine.Texture texMenu;
    public UnityEngine.AudioClip buttonClick;
    public UnityEngine.GUISkin mySkin;
    public UnityEngine.GameObject menuscreen;
    public UnityEngine.GameObject quitdialog;
    public UnityEngine.GameObject levelscreen;
    public UnityEngine.GUIStyle MenuItemStyle;
    public UnityEngine.Texture title;
    public UnityEngine.GameObject MenuAudio;
    
    [System.NonSerialized]
    public static int level;
    [System.NonSerialized]
    public static bool isQuit;
    [System.NonSerialized]
    public static bool showlevelscreen;
    [System.NonSerialized]
    public static bool firsttime;
    [System.NonSerialized]
    public static UnityEngine.AndroidJavaClass pluginClass;
    [System.NonSerialized]
    public static UnityEngine.AndroidJavaObject jObject;
    [System.NonSerialized]
    public static bool isSoundOff;
    private float SW;
    private float SH;
    private UnityEngine.Rect rectTryMe;
    private bool istexTryMe;
    [System.NonSerialized]
    private static bool isMenuAds = true;
    
    /// <summary>
    /// Screen size is read when the component is constructed. rectTryMe is a square in the
    /// bottom-left corner whose side is 25.6% of the screen height; on a 1080-pixel-high screen
    /// that side is 276.48 pixels, placed at y = 1080 − 276.48 = 803.52.
    /// </summary>
    public MenuScript()
    {
        SW = UnityEngine.Screen.width;
        SH = UnityEngine.Screen.height;
        rectTryMe = new UnityEngine.Rect(0, UnityEngine.Screen.height - UnityEngine.Screen.height * 0.256f, UnityEngine.Screen.height * 0.256f, UnityEngine.Screen.height * 0.256f);
        istexTryMe = true;
    }
    
    /// <summary>
    /// Writes the show and SoundOn preferences, and sets sharebutton to "True" unless
    /// GameControllerScript.menubacknosharebutton is set, then saves them all at once.
    /// </summary>
    public virtual void Start()
    {
        UnityEngine.PlayerPrefs.SetInt("show", 1);
        if (!GameControllerScript.menubacknosharebutton)
        {
            UnityEngine.PlayerPrefs.SetString("sharebutton", "True");
        }
        // isMenuAds is static, so this branch takes effect only on the first menu Start after the
        // class loads.
        if (isMenuAds)
        {
            isMenuAds = false;
        }
        UnityEngine.PlayerPrefs.SetString("SoundOn", "True");
        UnityEngine.PlayerPrefs.Save();
    }
    
    public virtual void Update()
    {
        // showlevelscreen takes priority: while it is true the next block is skipped and the level
        // screen stays active whatever isQuit holds.
        if (showlevelscreen)
        {
            UnityEngine.MonoBehaviour.print("In Menu screen//////////////////////////////////////////////////////////////////////////////////////////////////////");
            menuscreen.SetActive(false);
            levelscreen.SetActive(true);
        }
        if (!isQuit && !showlevelscreen)
        {
            menuscreen.SetActive(true);
            quitdialog.SetActive(false);
            levelscreen.SetActive(false);
        }
        // When both flags are set the menu screen is hidden, and the quit dialog is left as it is.
        if (isQuit && showlevelscreen)
        {
            UnityEngine.MonoBehaviour.print("playbutton..");
            menuscreen.SetActive(false);
        }
        // Escape on the menu toggles the quit dialog and freezes or restores Time.timeScale;
        // Escape on the level screen only returns to the menu, leaving isQuit and timeScale
        // unchanged.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            if (!showlevelscreen)
            {
                if (isQuit)
                {
                    quitdialog.SetActive(false);
                    menuscreen.SetActive(true);
                    levelscreen.SetActive(false);
                    UnityEngine.Time.timeScale = 1;
                }
                else
                {
                    quitdialog.SetActive(true);
                    menuscreen.SetActive(false);
                    UnityEngine.Time.timeScale = 0;
                }
                // The flag flips after the panels are set, so the branch above follows the state
                // from before the press; sharebutton is set to "False" on every toggle.
                isQuit = !isQuit;
                UnityEngine.PlayerPrefs.SetString("sharebutton", "False");
            }
            else
            {
                // Clearing the flag lets the next Update fall into the menu branch if isQuit is
                // false.
                showlevelscreen = false;
                UnityEngine.PlayerPrefs.SetString("sharebutton", "True");
            }
        }
    }
    
    /// <summary>
    /// Only assigns the skin; nothing is drawn here.
    /// </summary>
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = mySkin;
    }
    
    /// <summary>
    /// Each texture is fetched by asset name from a Resources folder and cast; an asset that is
    /// missing or of another type leaves its field null.
    /// </summary>
    public virtual void LoadMyResources()
    {
        title = ((UnityEngine.Texture2D)UnityEngine.Resources.Load("tittle name", typeof(UnityEngine.Texture2D)));
        mainMenuBtnBG = ((UnityEngine.Texture2D)UnityEngine.Resources.Load("buttonsBg", typeof(UnityEngine.Texture2D)));
        missionBtn = ((UnityEngine.Texture)UnityEngine.Resources.Load("Play_Btn", typeof(UnityEngine.Texture)));
        helpBtn = ((UnityEngine.Texture)UnityEngine.Resources.Load("helpBtn", typeof(UnityEngine.Texture)));
        helpText = ((UnityEngine.Texture)UnityEngine.Resources.Load("HelpScreen", typeof(UnityEngine.Texture)));
        instructionBG = ((UnityEngine.Texture)UnityEngine.Resources.Load("instructionBG", typeof(UnityEngine.Texture)));
        musicOnText = ((UnityEngine.Texture)UnityEngine.Resources.Load("Music_On_Btn", typeof(UnityEngine.Texture)));
        musicOffText = ((UnityEngine.Texture)UnityEngine.Resources.Load("Music_Off_Btn", typeof(UnityEngine.Texture)));
        texShare = ((UnityEngine.Texture)UnityEngine.Resources.Load("Share_Btn", typeof(UnityEngine.Texture)));
        texApp = ((UnityEngine.Texture)UnityEngine.Resources.Load("more_apps_btn", typeof(UnityEngine.Texture)));
        texTitle = ((UnityEngine.Texture)UnityEngine.Resources.Load("texTitle", typeof(UnityEngine.Texture)));
        texBG = ((UnityEngine.Texture)UnityEngine.Resources.Load("texBG", typeof(UnityEngine.Texture)));
        levellocked = ((UnityEngine.Texture)UnityEngine.Resources.Load("levellocked", typeof(UnityEngine.Texture)));
        texQuit = ((UnityEngine.Texture)UnityEngine.Resources.Load("quit", typeof(UnityEngine.Texture)));
        backbutton = ((UnityEngine.Texture)UnityEngine.Resources.Load("back", typeof(UnityEngine.Texture)));
        texTryMe = ((UnityEngine.Texture)UnityEngine.Resources.Load("texTryMe", typeof(UnityEngine.Texture)));
        quittexttitle = ((UnityEngine.Texture)UnityEngine.Resources.Load("quit", typeof(UnityEngine.Texture)));
        missiontexttitle = ((UnityEngine.Texture)UnityEngine.Resources.Load("missions", typeof(UnityEngine.Texture)));
    }
    
    /// <summary>
    /// Same spinner routine as Buttonclick.Load: the large Android indicator, then a single
    /// zero-second yield.
    /// </summary>
    public virtual System.Collections.IEnumerator Load()
    {
        UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
        UnityEngine.Handheld.StartActivityIndicator();
        yield return new UnityEngine.WaitForSeconds(0);
    }
    
    public virtual void Main()
    {
        LoadMyResources();
    }
}
