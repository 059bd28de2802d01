/*
 * Shows a health bar above this object, driven by EnemyBulletCollision.hitf1: 100 with no hits, 50
 * after one hit and 0 after two or more. OnGUI draws it only when not paused, not after player
 * destruction and not while the level-complete menu shows. The collider's bounds must also lie
 * inside camMain's view.
 */
using System;
using UnityEngine;

[Serializable]
public class Healthsystem : MonoBehaviour
{
    public Camera camMain;

    public Color col;

    public Vector3 adj;

    public int health;

    void Start()
    {
    }

    void Update()
    {
        if (EnemyBulletCollision.hitf1 >= 2)
        {
            health = 0;
        }
        else if (EnemyBulletCollision.hitf1 >= 1)
        {
            health = 50;
        }
        else
        {
            health = 100;
        }
    }

    void OnGUI()
    {
        if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.showlevelcompletemenu)
        {

            // Screen y counts from the bottom but GUI y counts from the top, hence the
            // Screen.height minus pos.y below. At 1280 pixels wide the bar is 160 pixels, centred
            // on the point.
            Vector3 pos = camMain.WorldToScreenPoint(transform.position + this.adj);
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camMain);
            if (GeometryUtility.TestPlanesAABB(planes, collider.bounds))
            {
                this.col.a = 1;
                GUI.color = this.col;
                // The value is 0 and the thumb size is health on a 0 to 100 range, so the length
                // of the thumb shows the health.
                GUI.HorizontalScrollbar(new Rect(pos.x - Screen.width * .125f / 2f, (Screen.height - pos.y), Screen.width * .125f, 0), 0, health, 0, 100);
            }
        }
    }
}
