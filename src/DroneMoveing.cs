using System;
using UnityEngine;

/// <summary>
/// Holds the cameras the Drone script swaps between and loads the drop button texture.
/// </summary>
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
    public DroneMoveing()
    {
    }

    void Start()
    {
        // Returns null if no resource named droneBtn exists.
        dropDoneBtn = (Texture)Resources.Load("droneBtn", typeof(Texture));
    }


    void OnGUI()
    {
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
        }
    }
}
