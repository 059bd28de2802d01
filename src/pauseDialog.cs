/*
 * Runs pause and failure handling each frame from static flags on GameControllerScript and draws
 * the in-game health and score display. Start resets the shared player health to 100 and the hit
 * counter to zero. Update copies the sound setting into AudioListener.volume. While paused or
 * dead, it freezes time and hides the joystick and fire controls. It also shows or hides the pause
 * panel and fail dialog and writes matching PlayerPrefs flags. OnGUI draws only when the game is
 * neither paused nor dead, using the health value Update copied.
 */
using System;
using UnityEngine;

[Serializable]
public class pauseDialog : MonoBehaviour
{
    public  GameObject PausePanel;
    public GameObject pauseButton;
    public GameObject failDialog;
    public Texture2D healthbgTexture;
    public Texture ScoreTexture;
    public Texture joystickBK;
    public Texture fireButton;

    public Texture2D healthbarTexture;

    public GUIStyle myStyle;

    public Font myFont;

    
    public int healthValue;
    public GameObject joyStickObject;

    public GameObject fireButtonN;
	public void Start () 
    {
        GameControllerScript.playerHealth = 100;

        GameControllerScript.enemyhitbyplayer = 0;


     
	}
	
	public void Update () 
    {
        Debug.Log("Pause=" + GameControllerScript.isPause);
       

       
        if (MenuControl.GameSound)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        healthValue = GameControllerScript.playerHealth;
        if (GameControllerScript.isPause || GameControllerScript.playerHealth <= 0)
        {

            joyStickObject.gameObject.SetActive(false);
            fireButtonN.gameObject.SetActive(false);
            PlayerPrefs.SetInt("pauseGame", 1);

            // Time.timeScale is assigned on every frame, 0 here and 1 in the else branch, so any
            // other script's timeScale change lasts at most until this Update runs again.
            Time.timeScale = 0;
        }
        else
        {
            PlayerPrefs.SetInt("pauseGame", 0);
            fireButtonN.gameObject.SetActive(true);
            joyStickObject.gameObject.SetActive(true);

            Time.timeScale = 1;
        }

        if (GameControllerScript.isPause)
        {
            // The panel is shown by moving it to the origin and hidden by moving it to (10,10,10);
            // it is never deactivated.
            PausePanel.transform.position=Vector3.zero;
            pauseButton.gameObject.SetActive(false);
            PlayerPrefs.SetInt("PauseForAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("PauseForAds", 0);
            PausePanel.transform.position = new Vector3(10, 10, 10);
            pauseButton.gameObject.SetActive(true);
        }


        if (GameControllerScript.playerHealth <=0)
        {
            PlayerPrefs.SetInt("failForAds", 1);
            
            pauseButton.gameObject.SetActive(false);
            failDialog.transform.position = Vector3.zero;
        }
        else
        {
            PlayerPrefs.SetInt("failForAds", 0);
            
            failDialog.transform.position = new Vector3(10, 10, 10);
        }

	}

    public void OnGUI()
    {
        myStyle.font = myFont;
        myStyle.fontSize = (int)(Screen.height * 0.05f);
        
        if (!GameControllerScript.isPause && GameControllerScript.playerHealth >0)
        {
            
            GUI.DrawTexture(new Rect((Screen.width * 0.1f), (Screen.height * 0.035f), (Screen.width * 0.3f), (Screen.height * 0.06f)), healthbgTexture);
            // Bar width grows linearly with health, with 100 giving 0.218 of screen width, so a
            // bar starting at 0.166 ends at 0.384, just inside the background that ends at 0.4.
            GUI.DrawTexture(new Rect((Screen.width * 0.166f), (Screen.height * 0.0525f), (Screen.width * (0.00218f * healthValue)), (Screen.width * 0.015f)), healthbarTexture);


           
            GUI.DrawTexture(new Rect((Screen.width * 0.5f), Screen.width * 0.015f, (Screen.width * 0.25f), (Screen.height * 0.1f)), ScoreTexture);
            // The denominator 40 is fixed text, so the label reads, for example, "12/ 40" after
            // twelve hits.
            GUI.Label(new Rect((Screen.width * 0.6f), (Screen.width * 0.029f), (Screen.width * 0.4f), (Screen.width * 0.4f)), GameControllerScript.enemyhitbyplayer + "/ " + 40, myStyle);

        }
    }
}
