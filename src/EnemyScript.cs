/*
 * Turns a tank toward the nearest object tagged "Enemy3" and fires at it. Each unpaused Update
 * finds the target again with nearest(). It measures the angle between refernce's forward and the
 * target direction, and turns toward the target only inside a cone and height band; otherwise it
 * turns toward refernce. While the target is under 45 units away, each frame queues FireBullet two
 * seconds ahead. FireBullet's nextFire check lets through at most one real shot per fireRate
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyScript : MonoBehaviour
{
    public GameObject navTarget;
    public Rigidbody bullet;
    public Transform enemyTurretPosition;
    public AudioClip bulletSound;
    /// <summary>
    /// Minimum number of seconds between real shots.
    /// </summary>
    private float fireRate;
    /// <summary>
    /// Time.time before which FireBullet returns without firing.
    /// </summary>
    private float nextFire;
    private bool isStopTank;
    [NonSerialized]
    private static bool activation;
    public GameObject[] GameO;
    public float speed;

    public Vector3 targetDir1;

    public int targetDis;

    public int targetDis2;

    public float angel;

    public GameObject refernce;

    /// <summary>
    /// Static, so all EnemyScript instances share it. The cone test reads it only after this
    /// instance has written it in the same Update.
    /// </summary>
    [NonSerialized]
    public static float anglecam;

    public int hp;

    public EnemyScript()
    {
        fireRate = 2;
        speed = 4;
        hp = 4;
    }

    void Start()
    {
        // Picks a target at start, and Update picks again on every frame.
        navTarget = nearest();
    }

    void Update()
    {
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
            return;
        }
        navTarget = nearest();
        if (navTarget != null)
        {
            targetDir1 = navTarget.transform.position - this.transform.position;    //enemy tank turret rotation

            anglecam = Vector3.Angle(refernce.transform.forward, targetDir1);

            // The vertical gap is truncated to an int. A gap of 3.9 gives 3 and passes the test of
            // under 4; a gap of 4.2 gives 4 and fails it.
            targetDis2 = (int)Mathf.Abs(navTarget.transform.position.y - this.transform.position.y);

        }

        // Passes when the angle is strictly between 0 and 35 degrees and the height gap is under 4
        // units. For example, 20 degrees with a 3.5-unit gap passes, while 40 degrees goes to the
        // else branch.
        if (navTarget != null && !(Mathf.Abs(anglecam) <= 0) && !(Mathf.Abs(anglecam) >= 35) && targetDis2 < 4)
            {

                targetDis = (int)Vector3.Distance(navTarget.transform.position, this.transform.position);

                if (!EnemyBulletCollision.isPlayerDestroyed && targetDis < 45)
                {
                    // RotateTowards turns by at most speed*deltaTime radians per frame, about
                    // 0.067 at 60 fps with speed 4. A length change of 0 keeps the direction unit
                    // length.
                    float  step = speed * Time.deltaTime;

                    Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir1, step, 0);
                    this.transform.rotation = Quaternion.LookRotation(newDir);
                }
            }

            else
            {
                // Outside the cone the tank turns back toward refernce's position at 1.5 radians
                // per second.
                Vector3 referenceDir = refernce.transform.position - this.transform.position;

                Vector3 newDir = Vector3.RotateTowards(transform.forward, referenceDir, 1.5f * Time.deltaTime, 0f);
                Debug.DrawRay(this.transform.position, targetDir1, Color.red);
                this.transform.rotation = Quaternion.LookRotation(newDir);
            }


        // The distance is worked out again here because the cone branch only sets it inside its
        // own condition. The firing test below reads it.
        if (navTarget != null)
            targetDis = (int)Vector3.Distance(navTarget.transform.position, this.transform.position);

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
                // A call is queued on every qualifying frame. FireBullet's nextFire gate is what
                // limits the tank to one shot every 2 seconds.
                if (!EnemyBulletCollision.isPlayerDestroyed && targetDis < 45)
                    Invoke("FireBullet", 2);

            }
            else
            {
                this.CancelInvoke("FireBullet");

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

        // The sound plays only when the stored "SoundOn" string is exactly "True".
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(this.bulletSound, this.transform.position);
        Rigidbody bulletClone = (Rigidbody)Instantiate(this.bullet, this.enemyTurretPosition.position, this.enemyTurretPosition.rotation);
        // The force follows the tank's forward, not the turret transform's, and the clone is
        // destroyed after 1 second.
        bulletClone.AddForce(this.transform.forward * 30000);
        Destroy(bulletClone.gameObject, 1);
        this.nextFire = Time.time + this.fireRate;
    }

    /// <summary>
    /// Scans every "Enemy3" object by squared distance, which avoids a square root. On a tie it
    /// keeps the first object found, and it returns null when none exist.
    /// </summary>
    public GameObject nearest()
    {
        GameO = GameObject.FindGameObjectsWithTag("Enemy3");
        float minDist = Mathf.Infinity;
        GameObject closest = null;
        foreach (GameObject go in GameO)
        {
            Vector3 diff = this.transform.position - go.transform.position;
            float curDist = diff.sqrMagnitude;
            if (curDist < minDist)
            {
                closest = go;
                minDist = curDist;
            }
        }

        return closest;
    }
}
