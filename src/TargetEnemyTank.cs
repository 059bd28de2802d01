/*
 * Chooses what enemy turrets aim at and turns this object toward it. Update sets the static
 * navTarget, which EnemyScript1 reads. It picks the nearer of "friend1" and "friend2" among those
 * not marked destroyed in EnemyBulletCollision, or "Player Tank" once both are destroyed.
 * FixedUpdate turns this object toward the target at speed radians per second while the target is
 * within 45 units, with a slight downward tilt.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetEnemyTank : MonoBehaviour
{
    public float speed;
    public GameObject[] GameO;
    /// <summary>
    /// Static, so the last TargetEnemyTank to run Update sets it for every reader.
    /// </summary>
    [NonSerialized]
    public static GameObject navTarget;
    public float distance;
    public GameObject closese;
    public float dist;
    public float distance2;

    public TargetEnemyTank()
    {
        speed = 4;
    }

    void Start()
    {
        distance = 0;
        distance2 = 0;
        dist = 0;
    }

    void Update()
    {
        if (EnemyBulletCollision.isfriend2destroyed && EnemyBulletCollision.isfriend1destroyed)
        {
            navTarget = GameObject.Find("Player Tank");
        }
        else
        {
        
        navTarget = nearest();
        }
    }

    void FixedUpdate()
    {

        if (!GameControllerScript.isPause && navTarget)
        {

            // Truncated to an int, so 44.9 units reads as 44 and counts as in range.
            int targetDistance = (int)Vector3.Distance(navTarget.transform.position, this.transform.position);
            if (!EnemyBulletCollision.isPlayerDestroyed && targetDistance < 45)
            {

                Vector3 targetDir = navTarget.transform.position - this.transform.position;

                float step = this.speed * Time.deltaTime;

                Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0);
                // Subtracts 0.005 from the unit direction's y, which tilts the aim down by about
                // 0.29 degrees.
                this.transform.rotation = Quaternion.LookRotation(newDir + new Vector3(0, -0.005f, 0f));

            }

        }
    }

    /// <summary>
    /// Looks each object up by name with GameObject.Find, which returns only active objects.
    /// </summary>
    public GameObject nearest()
    {
        if (!EnemyBulletCollision.isfriend1destroyed)
        {
            // When friend1 is destroyed, distance keeps its last measured value.
            distance = Vector3.Distance(this.transform.position, GameObject.Find("friend1").transform.position);
              
        }

        if (!EnemyBulletCollision.isfriend2destroyed)
        {
            distance2 = Vector3.Distance(this.transform.position, GameObject.Find("friend2").transform.position);
        }
        dist = Vector3.Distance(this.transform.position, GameObject.Find("Player Tank").transform.position);

        // With both friends standing, the nearer one is the target.
        if (!EnemyBulletCollision.isfriend1destroyed && !EnemyBulletCollision.isfriend2destroyed)
        {
            // On equal distances friend2 is chosen.
            if (distance < distance2)
            {
                closese = GameObject.Find("friend1");
            }
            else
            {
                closese = GameObject.Find("friend2");
            }
        }

        // Otherwise friend2 when only it survives; every other case picks friend1 before the check
        // below.
        else if (EnemyBulletCollision.isfriend1destroyed && !EnemyBulletCollision.isfriend2destroyed)
        {
            closese = GameObject.Find("friend2");
        }
        else
        {
            closese = GameObject.Find("friend1");
        }

        // Once both friends are destroyed this replaces the friend1 fallback with the player.
        if (EnemyBulletCollision.isfriend2destroyed && EnemyBulletCollision.isfriend1destroyed)
        {
            closese = GameObject.Find("Player Tank");
        }
        if (EnemyBulletCollision.isfriend2destroyed && EnemyBulletCollision.isfriend1destroyed && EnemyBulletCollision.isPlayerDestroyed)
        {
            print("all are destroyed");
        }
               
        return closese;
    }
}
