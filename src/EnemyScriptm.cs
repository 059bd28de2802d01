/*
 * Drives a NavMeshAgent toward the object named "tank1 target". Update measures the truncated
 * distance to it. activation latches true the first time that distance is under 100 and is never
 * cleared here. From then on each unpaused frame sets the agent's destination, stops the agent at
 * distance 0 and resumes it otherwise. FireBullet aims a bullet at the same target and is gated by
 * nextFire.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyScriptm : MonoBehaviour
{
    public NavMeshAgent navObj;

    public GameObject navTarget;

    public Rigidbody bullet;

    public Transform enemyTurretPosition;

    public AudioClip bulletSound;

    private float fireRate;

    private float nextFire;

    private bool isStopTank;

    /// <summary>
    /// Once set, this stays true for the life of the component, since nothing in this file clears
    /// it.
    /// </summary>
    private bool activation;

    public EnemyScriptm()
    {
        fireRate = 2;
    }

    void Start()
    {
        // The target is looked up by name once, and Update reads it on every frame.
        navTarget = GameObject.Find("tank1 target");
    }


    void Update()
    {
        // Truncation to an int means anything closer than 1 unit reads as 0. For example, 0.8
        // units gives 0.
        int distance = (int) Vector3.Distance(navTarget.transform.position, this.transform.position);
        print("abc" + distance);
        if (distance < 100)
            activation = true;
        if (activation)
        {
            if (GameControllerScript.isPause
                || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
            {
                return;
            }

            if (!GameControllerScript.isPause)
            {
                if (!EnemyBulletCollision.isPlayerDestroyed)
                {
                    navObj.destination = navTarget.transform.position;
                    print("wef");
                    // Within 1 unit the agent is stopped; otherwise it is resumed with isStopTank
                    // cleared.
                    if (distance == 0)
                    {
                        navObj.Stop(true);
                        if (!isStopTank)
                        {
                        }
                    }
                    else
                    {
                        navObj.Resume();
                        print("aaa");
                        isStopTank = false;
                    }
                }
                
            }
            else
            {
                this.CancelInvoke("FireBullet");
                
                navObj.Stop(true);

            }

        }
    }


    void FireBullet()
    {
        this.isStopTank = true;


        if (Time.time <= nextFire)
        {
            return;
        }

        if (EnemyBulletCollision.isPlayerDestroyed)
        {
            return;
        }

        string soundSetting = PlayerPrefs.GetString("Sound Status");
        // Plays when the stored "Sound Status" is "False" or not set.
        if (soundSetting == "False" || soundSetting == string.Empty)
            AudioSource.PlayClipAtPoint(this.bulletSound, this.transform.position);
        Rigidbody bulletClone = (Rigidbody)Instantiate(this.bullet, this.enemyTurretPosition.position, this.enemyTurretPosition.rotation);
        // The bullet is turned to face the target, but the force below still follows the tank's
        // own forward.
        bulletClone.transform.LookAt(navTarget.transform);
        bulletClone.AddForce(this.transform.forward * 30000);
        Destroy(bulletClone.gameObject, 1);
        this.nextFire = Time.time + this.fireRate;
    }
}
