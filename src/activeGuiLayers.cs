/*
 * Drives the pause and quit dialogs from the static activeVar code, which other scripts set and
 * Update consumes: 1 opens the pause dialog, 11 closes it and 2 closes the quit box, each then
 * resetting to 0. While a dialog is open the "zoom" preference reads "false".
 */
using UnityEngine;
using System;

[System.Serializable]
public class activeGuiLayers : MonoBehaviour
{
public GameObject pausebutton;
public static int activeVar = 0;
public GameObject missionfaildialog1;
public GameObject quitbox;
public GameObject pausedialog;
public GameObject missioncomplete1;
public void Start () {
pausebutton.SetActive(true);
PlayerPrefs.SetString("zoom","true");
}

public void Update () {

  
 if (activeVar==1)
 {
 pausebutton.SetActive(false);
print("i am working");
pausedialog.SetActive(true);
PlayerPrefs.SetString("zoom","false");
activeVar=0;

 }
 
  if (activeVar==11)
 {
 pausebutton.SetActive(true);
 print("pause shown");
pausedialog.SetActive(false);
PlayerPrefs.SetString("zoom","true");
activeVar=0;

 }
  
 
 // Escape opens the quit box and freezes game time by zeroing Time.timeScale.
 if(Input.GetKeyDown(KeyCode.Escape))
{
print("escape function");
pausebutton.SetActive(false);
quitbox.SetActive(true);
Time.timeScale = 0;
PlayerPrefs.SetString("zoom","false");
}
if (activeVar==2)
{
pausebutton.SetActive(true);
 print("pause shown");
quitbox.SetActive(false);
PlayerPrefs.SetString("zoom","true");
activeVar=0;
}
// Code 3 is not reset to 0, so zoom is rewritten every frame until changed.
if (activeVar==3)
{
PlayerPrefs.SetString("zoom","true");
print("active zoom value true");


}
 

 
}
}
