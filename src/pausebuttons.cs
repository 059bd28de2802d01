/*
 * Handles taps on UI buttons by branching on the name of the GameObject this component sits on, so
 * one script serves many buttons. Depending on that name, OnClick pauses or resumes through
 * Time.timeScale, picks a GUI layer through activeGuiLayers.activeVar, resets player state before
 * reloading "Level 2", sets the MenuControl sound flag, swaps the menu and level screens, or
 * quits. Load starts the handheld activity indicator around scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pausebuttons : MonoBehaviour
{
  public GameObject soundoff;
  public GameObject soundon;
  [System.NonSerialized]
  public static GameObject pausebutton;
  [System.NonSerialized]
  public static bool isResume;
  [System.NonSerialized]
  public static bool isRestart;
  [System.NonSerialized]
  public static bool isMenu;
  public AudioClip buttonClick;
  public GameObject levelscreen;
  public GameObject menuscreen;
  public GameObject quitbox;
  [System.NonSerialized]
  public static GameObject pausedialog;
  [System.NonSerialized]
  public static GameObject PauseToggleButton;
  public MenuScript menuscreenintance;
  [System.NonSerialized]
  public static bool firsttime;
  [System.NonSerialized]
  public static bool GameSound = true;

  public virtual void  Start ()
  {
  }

  public virtual void  Update ()
  {
  }

  /// <summary>
  /// The name checks are separate ifs rather than else-ifs, but every name is distinct, so at most
  /// one branch runs per tap.
  /// </summary>
  public virtual IEnumerator  OnClick ()
  {
    string gameobjectname = this.gameObject.name;
    if (gameobjectname == "menu") {
      activeGuiLayers.activeVar = 3;
      print ("menungui");
      Application.LoadLevel ("menu level");
      
      StartCoroutine (Load ());
      // Restores normal time, since reaching the menu from a paused game would otherwise keep
      // timeScale at 0.
      Time.timeScale = 1;
    }
    if (gameobjectname == "pbtn") {
      print ("paused");

      StartCoroutine (Load ());
      // A pause loads nothing, so the indicator that Load starts is stopped at once.
      Handheld.StopActivityIndicator ();
      // With timeScale at 0, scaled-time waits such as the one-second wait at the end of this
      // method do not finish until time resumes.
      Time.timeScale = 0;
      activeGuiLayers.activeVar = 1;
      print ("paused 222");
    }
    if (gameobjectname == "pausedialog") {
      print ("dialog");
      Time.timeScale = 0;
      print ("dialog works");
      StartCoroutine (Load ());
      Handheld.StopActivityIndicator ();
    }
    if (gameobjectname == "menumf") {
      print ("menunguimf");
      Application.LoadLevel ("menu level");
      activeGuiLayers.activeVar = 3;
      StartCoroutine (Load ());
      Time.timeScale = 1;
    }
    if (gameobjectname == "resume") {
      print ("resumengui");
      activeGuiLayers.activeVar = 11;
      Time.timeScale = 1;
      print ("resumed");
    }
    if (gameobjectname == "restart" || gameobjectname == "retry") {
      // Clears the pause and destroyed flags and restores health before reloading, so the new
      // scene does not start paused or already lost.
      GameControllerScript.isPause = false;
      EnemyBulletCollision.isPlayerDestroyed = false;
      PlayerPrefs.SetInt ("pref_Tank_Health", 0);
      GameControllerScript.playerHealth = 100; 
      print ("retryngui");
      Application.LoadLevel ("Level 2");
    }
    if (gameobjectname == "next") {
      print ("menungui");
     }
    if (gameobjectname == "playm") {
      print ("playm");
      GameControllerScript.playerHealth = 100;
      PlayerPrefs.SetInt ("pref_Tank_Health", 0);
      GameControllerScript.isPause = false;
      EnemyBulletCollision.isPlayerDestroyed = false;
      Application.LoadLevel ("Level 2");
    }
    if (gameobjectname == "sharem") {
      print ("shareme social");
     }
    if (gameobjectname == "soundonm") {

      // Tapping "soundonm" clears the shared sound flag, and tapping "soundoffm" sets it.
      MenuControl.GameSound = false;
    }
    if (gameobjectname == "soundoffm") {
      MenuControl.GameSound = true;
     }
    if (gameobjectname == "restartmf" || gameobjectname == "retrymf") {
      GameControllerScript.playerHealth = 100;
      PlayerPrefs.SetInt ("pref_Tank_Health", 0);
      GameControllerScript.isPause = false;
      EnemyBulletCollision.isPlayerDestroyed = false;
      Application.LoadLevel ("Level 2");
      print ("retrynguimf");
     }
    if (gameobjectname == "no") {
      print ("not quiting");
      activeGuiLayers.activeVar = 2;
      Time.timeScale = 1;
    }
    if (gameobjectname == "yes") {
      Application.Quit ();
      print ("quit");
    }
    if (gameobjectname == "level1") {
      StartCoroutine (Load ());
      Time.timeScale = 1;
      // Loads by build index 1 rather than by scene name.
      Application.LoadLevel (1);
      
      
    }
    if (gameobjectname == "back") {
      // Needs menuscreen and levelscreen assigned in the inspector.
      menuscreen.SetActive (true);
      levelscreen.SetActive (false);
      Time.timeScale = 1;
      MenuScript.showlevelscreen = false;
    }

    
    yield return new WaitForSeconds (1);
  }

  public virtual IEnumerator  Load ()
  {	
    // The style is an Android setting.
    Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator ();
    // Waiting zero seconds yields for one frame and then ends the coroutine, but the indicator
    // keeps running until StopActivityIndicator is called.
    yield return new WaitForSeconds (0);
  }
}
