/*
 * Turns a machine gun toward the object named "Player Tank" and fires while it is closer than 25
 * units. The turret aims its forward at the opposite of the target direction, so its local
 * negative z axis faces the player, which is the axis the bullets travel along. Each qualifying
 * frame invokes FireBullet with no delay. FireBullet lets one shot through per fireRate, 0.2
 * seconds, and raises isMachineFire, which the next Update uses to start the gun sound.
 */
using System;
using UnityEngine;

[Serializable]
public class MachineGunScript : MonoBehaviour
{
    public Transform target;

    public Transform bulletPosition;

    public Transform bulletRotation;

    public GameObject bullet;

    public AudioClip machineGunSound;

    private float fireRate;

    private float machineGunDelay;

    private float nextTimeFire;

    public float nextFire;

    public float bulletSpeed;

    public float speed;

    private float distance;

    private bool isMachineFire;

    public MachineGunScript()
    {
        fireRate = 0.2f;
        machineGunDelay = 3f;

        bulletSpeed = 8f;
    }

    void Start()
    {
        this.isMachineFire = false;
        this.target = GameObject.Find("Player Tank").transform;
    }

    void Update()
    {
        if (GameControllerScript.isPause
            || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
            return;
        }

        if (!GameControllerScript.isPause)
        {
            if (this.isMachineFire)
            {
                // Starts the clip when nothing is playing and keeps the flag up. If the clip is
                // already playing, the flag is cleared until the next shot raises it again.
                if (!this.audio.isPlaying)
                {
                    this.audio.clip = this.machineGunSound;
                    string soundSetting = PlayerPrefs.GetString("Sound Status");
                    // The sound plays only when "Sound Status" is "False" or empty.
                    if (soundSetting == "False" || soundSetting == string.Empty)
                        this.audio.Play();
                    this.isMachineFire = true;
                }
                else
                {
                    this.isMachineFire = false;
                }
            }

            if (!EnemyBulletCollision.isPlayerDestroyed)
            {
                Vector3 targetDir = this.target.position - this.transform.position;
                this.distance = Vector3.Distance(this.target.position, this.transform.position);
                // Vector3.Distance is never negative, so this passes for anything closer than 25
                // units.
                if (this.distance < 25 && this.distance > -25)
                {
                    float step = this.speed * Time.deltaTime;
                    // Turning toward minus targetDir points local minus z, the firing axis, at the
                    // player.
                    Vector3 newDir = Vector3.RotateTowards(transform.forward, -targetDir, step, 0);
                    this.transform.rotation = Quaternion.LookRotation(newDir);
                    this.Invoke("FireBullet", 0);
                }
            }

        }
    }

   
    void FireBullet()
    {

        if (Time.time <= nextFire)
        {
            return;
        }

        this.isMachineFire = true;
        GameObject bulletClone = (GameObject)Instantiate(this.bullet, this.bulletPosition.position, this.bulletRotation.rotation);
        // The bullet moves at 8 units per second along local minus z. With its 0.5-second life it
        // reaches about 4 units.
        bulletClone.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, 0f, -this.bulletSpeed));
        // Keeps the bullet from colliding with the gun's own collider.
        Physics.IgnoreCollision(bulletClone.collider, this.collider);
        Destroy(bulletClone.gameObject, 0.5f);
        this.nextFire = Time.time + this.fireRate;
    }
}
