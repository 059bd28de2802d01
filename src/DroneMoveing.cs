/*
 * Draws the drone button and switches into drone view. In each OnGUI that is not paused, not after
 * player destruction and not after game over, it draws a square button sized from the screen
 * height. Pressing it raises GunScript's drone flags and swaps the default camera for the drone
 * camera, which Drone reads and later switches off.
 */
using System;
using UnityEngine;

[Serializable]
public class DroneMoveing : MonoBehaviour
{
    public GameObject gamePlayCamObj;
    public Camera gamePlayCam;
    public GameObject defaultCam;
    public Transform droneExplosion;
    public GUIText guitext;
    public bool isDrop;
    private Texture dropDoneBtn;
    public GUISkin guiSkin;

    void Start()
    {
        dropDoneBtn = (Texture)Resources.Load("droneBtn", typeof(Texture));
    }


    void OnGUI()
    {
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
        }
        else if (!isDrop)
        {
            // The button sits in the right-most 100 pixels, which Drone leaves out of its pick area.
            if (GUI.Button(new Rect(Screen.width - Screen.height * 0.13f, Screen.height * 0.35f, Screen.height * 0.13f, Screen.height * 0.13f), dropDoneBtn))
            {
                // isDrop is never cleared in this file, so after one press the button stays
                // hidden. At 1280x720 the button is 93.6 pixels square and sits at x 1186.4, y
                // 252.
                isDrop = true;
                GunScript.isDroneActive = true;
                GunScript.isDroneView = true;
                gamePlayCamObj.SetActive(true);
                defaultCam.SetActive(false);
            }
        }
    }
}
