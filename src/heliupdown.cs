/*
 * While the helicopter has taken fewer than three cannon hits, it faces the player and bobs
 * between heights -1 and 2 at one unit per second; after a crash it spawns the death effect.
 */
using UnityEngine;

[System.Serializable]
public class heliupdown : MonoBehaviour
{
 public bool up=true;
 public Transform targetplayer;
 public GameObject dieEffectsPrefab; 
 public float timeOut=100;
 public GameObject targetheli;
 public object step;
 
 public void Start()
 {
 
 }
 
 public void Update ()
 {
	
	if(CannonBulletCollision.helihitcount<3)
	{
		transform.LookAt(targetplayer, Vector3.up);
 
		if(up==true)
		{
			transform.LookAt(targetplayer, Vector3.up);
			transform.Translate(Vector3.up * Time.deltaTime, Space.World);
			if(transform.position.y >= 2)
				up=false;
		} 
		else
		{	
			transform.LookAt(targetplayer, Vector3.up);
			transform.Translate(Vector3.down * Time.deltaTime, Space.World);
			if(transform.position.y <= -1)
				up=true;
		}
	}
	if(helidestoryscript.isterrainhit==true)
	{
		GameObject effectClone = (GameObject)Instantiate(dieEffectsPrefab, transform.position, transform.rotation);
	 	Destroy(effectClone.gameObject,timeOut);
	 	// Clearing the shared flag stops this branch from spawning another effect on the next
	 	// frame.
	 	helidestoryscript.isterrainhit=false;
	}
 }
}
