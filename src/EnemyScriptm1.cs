/*
 * Drives a NavMeshAgent toward the object named "tank1 target2" and shoots at it. activation is
 * true from construction, so the agent chases from the first unpaused frame whatever the distance.
 * On each frame the destination is refreshed; the agent stops when the truncated distance reaches
 * 0 and resumes otherwise. FireBullet limits real shots to one per fireRate seconds through
 * nextFire.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyScriptm1 : MonoBehaviour
{
    public NavMeshAgent navObj;

    public GameObject navTarget;

    public Rigidbody bullet;

    public Transform enemyTurretPosition;

    public AudioClip bulletSound;

    private float fireRate;

    private float nextFire;

    private bool isStopTank;

    private bool activation;

    public EnemyScriptm1()
    {
        fireRate = 2;
        activation = true;
    }

    void Start()
    {
        navTarget = GameObject.Find("tank1 target2");
    }


    void Update()
    {
        // Truncated to an int, so 0.9 units reads as 0 and stops the agent below.
        int distance = (int)Vector3.Distance(navTarget.transform.position, this.transform.position);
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
                    // The destination is set before the stop test, so once the distance grows the
                    // agent can resume toward a current position.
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
        // Plays only when "Sound Status" is "False" or empty.
        if (soundSetting == "False" || soundSetting == string.Empty)
            AudioSource.PlayClipAtPoint(this.bulletSound, this.transform.position);
        Rigidbody bulletClone = (Rigidbody)Instantiate(this.bullet, this.enemyTurretPosition.position, this.enemyTurretPosition.rotation);
        // LookAt orients the bullet toward the target, but the force below follows the tank's
        // forward.
        bulletClone.transform.LookAt(navTarget.transform);
        bulletClone.AddForce(this.transform.forward * 30000);
        Destroy(bulletClone.gameObject, 1);
        this.nextFire = Time.time + this.fireRate;
    }
}
