/*
 * Holds one level's shared game state in static fields that other scripts read and write, and
 * resets that state when the level starts. Each frame it toggles pause, switches between the
 * top-down and back cameras, and checks for level completion or failure. Other scripts raise
 * enemyhitbyplayer and enemyhitbytanks and set the "counter" preference, and Update reads both.
 * GetPreferencesData adds this level's xpPoint to the stored XP total.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameControllerScript : MonoBehaviour
{	
	public bool isDeathAds = true;
	/// <summary>
	/// These are static, so their values outlive a scene load; Start resets them so each level
	/// begins at 100 health and zero counts.
	/// </summary>
	static public int playerHealth = 100, tankDestroyedCount, machineGunDestroyedCount, oilTankerDestroyedCount, cannonGunDestroyedCount, xpPoint, xpEarn, gamelevel, cannonRocket = 5000;
	static public bool isHealthFall, isRocketLanucherDestroyed, isgameLevelTwo, isPause, gameOver;
 	private bool isGameOver = true;

	static public bool menubacknosharebutton;
	private bool ads = true;
	static public bool toggleads = false;
	public GUISkin guiSkin;
	/****	GUI Font Styles	****/
    public GUIStyle objectiveFont, scoreStyle, scoreFont, statusFont, missionStatusFont, enemyDescriptionFont,xpEarnFont, resumeFont;
    static public GameObject pauseBtn;
    private Texture resumeBG, pausedialog;
    private int MMX, MMY, MMWidth, MMHeight, restartX1, restartY1, restartWidth1, restartHeight1, MMX1, MMY1, MMWidth1, MMHeight1, resumeX, resumeY, resumeWidth, resumeHeight, labelX, labelY, labelWidth, labelHeight, wonX, wonY, wonWidth, wonHeight, titleX, titleY, titleWidth, titleHeight, detailX, detailY, detailWidth, detailHeight, earnedX;
	static public int counter;
	private int earnedY, earnedWidth;
    public GUITexture cashbarbg;
	private int earnedHeight, buttonX, buttonY, buttonWidth, buttonHeight;
    private Texture texBG, Next, Back, levelcompletetitle, levelpausedtitle; 
	float SW = Screen.width, SH = Screen.height;
  
	static public bool showlevelcompletemenu;
	public Camera backCamera, topDownCamera;
	public GUIText score;
	public AudioClip buttonClick;
	public GameObject cam2active;
	static public bool showhelp;
	static public int enemyhitbyplayer, enemyhitbytanks;
    public GameObject missioncompletedialog;
    static public GameObject missionfaildialog;
    public bool AdmobBanner, AdmobBanner1, AdmobBanner2;
    private string messageString;
    static public AndroidJavaClass pluginClassP;
    static public AndroidJavaObject jObjectP;

	// Use this for initialization
	public virtual void Start ()
	{
		showlevelcompletemenu = false;
		EnemyBulletCollision.hitf1 = 0;
		EnemyBulletCollision.hitf2 = 0;
		isPause = false;
		EnemyBulletCollision.isPlayerDestroyed = false;
		missioncompletedialog.SetActive(false);
		EnemyBulletCollision.isfriend2destroyed = false;
		EnemyBulletCollision.isfriend1destroyed = false;
		CannonBulletCollision.helihitcount = 0;
		CannonBulletCollision.rocketLanucherCollisionCount = 0;
		helidestoryscript.isterrainhit = false;
		// Update treats a stored "counter" of 1 as the failure signal, so clearing it here keeps a
		// value left from an earlier run from failing the new level at once.
		PlayerPrefs.SetInt("counter", 0);
		enemyhitbyplayer = 0;
		enemyhitbytanks = 0;
		
		// Help is shown only in the scene at build index 1.
		if (Application.loadedLevel == 1)
			showhelp = true;
		else
			showhelp = false;
		
        MenuScript.firsttime = false;
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("show", 0);
		
        gameOver = false;
        isHealthFall = false;
        isRocketLanucherDestroyed = false;
        isgameLevelTwo = false;
        isPause = false;
        playerHealth = 100;
        tankDestroyedCount = 0;
        machineGunDestroyedCount = 0;
        cannonRocket = 5000;
        oilTankerDestroyedCount = 0;
        cannonGunDestroyedCount = 0;
        xpPoint = 0;
        gamelevel = 0;
        xpEarn = 0;
		EnemyBulletCollision.isPlayerDestroyed = false;

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Escape toggles pause only while health is above zero, so pausing stops working once the
		// player has no health left.
		if(Input.GetKeyDown(KeyCode.Escape) && playerHealth>0)
			isPause = !isPause;
		
		// The Joystick flag is checked first, so if both flags are true the top-down camera wins;
		// if neither is true, the cameras keep their current state.
		if (Joystick.isPlayerMoveActive == true) {
			topDownCamera.camera.active = true;
			backCamera.camera.active = false;
		} else if (Joystickforturret.isPlayerMoveActive == true) {
			topDownCamera.camera.active = false;
			backCamera.camera.active = true;
		}
        //for level complete==================
		if (enemyhitbyplayer + enemyhitbytanks >= 45 && !showlevelcompletemenu)
        {
            print("dialogshould display");
            showlevelcompletemenu = true;
            missioncompletedialog.SetActive(true);

            MenuScript.level++;
            PlayerPrefs.SetInt("XPPoint", 0);
            PlayerPrefs.SetInt("levecleared", 1);
            PlayerPrefs.Save();
		}
		//for level failed==================
		else if (enemyhitbyplayer + enemyhitbytanks < 45 && PlayerPrefs.GetInt("counter") == 1)
		{
			print("missionfaildialogshould display");
			EnemyBulletCollision.isPlayerDestroyed = true;
		}
	}
 
	public virtual void LoadMyResources ()
	{
	}
	
	public virtual void GetPreferencesData ()
	{
        // With a stored 200 and xpPoint 50, this saves 250 and sets xpEarn to 250. After
        // completion has run, the stored value read here is 0.
        int storedXP = PlayerPrefs.GetInt("XPPoint");
        int totalXP = storedXP + xpPoint;
        PlayerPrefs.SetInt("XPPoint", totalXP);

		isGameOver = false;
        xpEarn = totalXP;
        PlayerPrefs.Save();
	}
	
    //Load function for initializing
    public virtual IEnumerator Load()
    {
        // Shows a large activity indicator, then yields for zero seconds, which resumes the
        // coroutine on a later frame.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);


    }

	public virtual void Main ()
	{
		
	}
}
