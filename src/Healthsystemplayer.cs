/*
 * Turns the shared enemy hit count into health each frame and, outside pause, player loss and
 * level completion, draws a bar beside the player while its collider is on camera.
 */
using UnityEngine;

[System.Serializable]
public class Healthsystemplayer : MonoBehaviour {

    public Camera camMain;

    public Color col;

    public Vector3 adj;

    public int health;

    public void Start () {

    }

    public void Update () {

        // Two or more hits give 0, one gives 50, none gives 100.
        if (EnemyBulletCollision.hitf1 >= 2) health = 0;
        else if (EnemyBulletCollision.hitf1 >= 1) health = 50;
        else health = 100;
	}

    public void OnGUI(){

        if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.showlevelcompletemenu) {

            Vector3 vec3 = camMain.WorldToScreenPoint(transform.position + adj);
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes (camMain);
            if(GeometryUtility.TestPlanesAABB(planes,collider.bounds)){            
			col.a = 1;
            GUI.color = col;
			// GUI y runs downward, hence Screen.height minus the screen point's y.
			GUI.HorizontalScrollbar (new Rect(vec3.x+Screen.width*0.135f, Screen.height - vec3.y,Screen.width*0.125f,0),0,GameControllerScript.playerHealth,0,100);
            }
        }
            
    }

}
