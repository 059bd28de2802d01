/*
 * Fires at the shared TargetEnemyTank.navTarget and destroys itself when a player bullet hits it.
 * Update measures the distance and height gap to the target as truncated ints and sets the static
 * activation flag. While that flag is set and the game is not paused or over, it queues FireBullet
 * two seconds ahead on every frame. FireBullet lets through one shot per fireRate seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyScript1 : MonoBehaviour
{
    public Transform bullet;
    public Transform enemyTurretPosition;
    public Transform targetPlayer;
    public AudioClip bulletSound;
    public Transform dieEffectsPrefab;
    public Transform smallExplosion;
    public Transform fireEffect;
    public float timeOut = 10000f;
    public AudioClip explosionSound;
    private float fireRate;
    private float nextFire;
    private bool isStopTank;
    /// <summary>
    /// Static and shared by all instances, but each Update writes it before reading it.
    /// </summary>
    [NonSerialized]
    private static bool activation;
    private bool i;
    public forturrentadil F;
    public string c;
    private string m;
    public EnemyScript1()
    {
        this.fireRate = 2;
        this.i = true;
    }

    void Start()
    {
        EnemyScript1.activation = true;

    }

    void OnCollisionEnter(Collision collider)
    {
        // Only colliding objects with exactly these names count as a player hit.
        if (collider.gameObject.name == "Bullet_AP" || collider.gameObject.name == "Bullet_HE")
        {
            GameControllerScript.enemyhitbyplayer++;
            Transform explosion = (Transform)Instantiate(this.smallExplosion, this.transform.position, this.transform.rotation);
            // The explosion is removed after 3 seconds and the tank after 0.1 seconds.
            Destroy(explosion.gameObject, 3f);
            Destroy(this.gameObject, 0.1F);
        }
    }


    void Update()
    {
        // Both measures stay 0 when there is no target, so the range test below still passes.
        int distance = 0;
        if (TargetEnemyTank.navTarget)
            distance = (int)Vector3.Distance(TargetEnemyTank.navTarget.transform.position, this.transform.position);

        int heightGap = 0;
        if (TargetEnemyTank.navTarget)
            heightGap = (int)Mathf.Abs(TargetEnemyTank.navTarget.transform.position.y - this.transform.position.y);

        // For example, a target 30 units away and 2 units higher activates firing; one 50 units
        // away does not.
        if (!GameControllerScript.isPause && distance < 45 && heightGap < 4)
            EnemyScript1.activation = true;

        else
            EnemyScript1.activation = false;

        if (EnemyScript1.activation)
        {
            if (GameControllerScript.isPause
            || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
            {
                return;
            }

            if (!GameControllerScript.isPause)
                this.Invoke("FireBullet", 2);
            else
                this.CancelInvoke("FireBullet");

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
        else
        {
            // Plays the shot at twice the source volume through this object's own audio source.
            this.audio.PlayOneShot(this.bulletSound, 2);
            nextFire = Time.time + fireRate;
            Transform bulletClone = (Transform)Instantiate(this.bullet, this.enemyTurretPosition.position, this.enemyTurretPosition.rotation);
            // Pushes with 100000 along the tank's forward, and the bullet lives for 0.9 seconds.
            bulletClone.rigidbody.AddForce(this.transform.forward * 100000);
            Destroy(bulletClone.gameObject, 0.9F);
        }
    }

    /// <summary>
    /// PlayClipAtPoint uses a temporary source at this position, so the sound does not depend on
    /// this object staying alive.
    /// </summary>
    void PlayExplosionSound()
    {
        AudioSource.PlayClipAtPoint(this.explosionSound, this.transform.position);
    }
}
