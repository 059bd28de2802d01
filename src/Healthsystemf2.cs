/*
 * Shows a health bar above this object, driven by EnemyBulletCollision.hitf2: 100 with no hits, 50
 * after one hit and 0 after two or more. It is drawn only outside pause, player destruction and
 * the level-complete menu. The collider's bounds must also be inside camMain's frustum.
 */
using System;
using UnityEngine;

[Serializable]
public class Healthsystemf2 : MonoBehaviour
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
        if (EnemyBulletCollision.hitf2 >= 2)
        {
            health = 0;
        }
        else if (EnemyBulletCollision.hitf2 >= 1)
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
        // A higher GUI.depth draws this bar behind OnGUI output from scripts with a lower depth.
        GUI.depth = 5;
        if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.showlevelcompletemenu)
        {

            Vector3 pos = camMain.WorldToScreenPoint(transform.position + this.adj);
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camMain);
            // Bounds outside the camera frustum skip drawing, so bars do not appear for objects
            // off screen.
            if (GeometryUtility.TestPlanesAABB(planes, collider.bounds))
            {
                this.col.a = 1;
                GUI.color = this.col;
                GUI.HorizontalScrollbar(new Rect(pos.x - Screen.width * .125f / 2f, (Screen.height - pos.y), Screen.width * .125f, 0), 0, health, 0, 100);
            }
        }
    }
}
