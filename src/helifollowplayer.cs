/*
 * Drives an enemy helicopter that holds the player tank at range and shoots at it. Each frame it
 * measures the distance to the target. Closer than 22 units, it backs away; beyond 25, it closes
 * in at 20 units per second. Within 25 it calls FireBullet, which allows one shot every two
 * seconds. Everything halts while paused, after game over, or once the player is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class helifollowplayer : MonoBehaviour 
{
	
	public GameObject navTarget;
	public Rigidbody bullet;
	public Transform enemyTurretPosition;
	public AudioClip bulletSound;
	private float fireRate=2;
	private float nextFire;
	private bool isStopTank=false;
	private bool activation;
	public GameObject sensedObjects;
	public GameObject objectMain;
	public forturrentadil TurretRef;
	public string DebugLabel;
	public Transform targetplayer;
	private string m;
	
	public void Start() 
	{
		
	}

	public void Update() 
	{
		// This distance uses the target held from the previous frame, because navTarget is looked
		// up again only further down.
		var distance = Vector3.Distance(navTarget.transform.position, transform.position);
 print("distance"+distance);
		if(GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
		{
			return;
		}
		
		navTarget=GameObject.Find("Player Tank");
		
		if(GameControllerScript.isPause==false && EnemyBulletCollision.isPlayerDestroyed==false)
		{
			if(distance<=25)
			{
				if(distance <= 22)
				{
					var dir = navTarget.transform.position - transform.position;
					dir.Normalize();
					// Steps one full unit straight away each frame, not scaled by frame time.
					transform.position = transform.position - dir;
				}
				
				FireBullet();
			}
			else if(distance > 25)
			{
				transform.position = Vector3.MoveTowards(transform.position, navTarget.transform.position, 20 * Time.deltaTime);
			}
		}
	}
	
	public void FireBullet()
	{
		
		isStopTank = true;
		if(Time.time > nextFire && EnemyBulletCollision.isPlayerDestroyed==false)
		{
			var soundSetting = PlayerPrefs.GetString("Sound Status");
			// As written, the clip plays when the setting is "False" or has never been stored.
			if (soundSetting == "False" || soundSetting == string.Empty)
			{
				AudioSource.PlayClipAtPoint(bulletSound, transform.position);
			}
			
			print("invoked");
			 Rigidbody clone = (Rigidbody)Instantiate(bullet, enemyTurretPosition.position, enemyTurretPosition.rotation);
	
			clone.transform.LookAt(navTarget.transform);
			
			// The force follows the helicopter's backward axis, not the direction the clone was
			// turned to face.
			clone.AddForce(transform.forward * -30000);
			Destroy(clone.gameObject, 1);
			nextFire = Time.time + fireRate;
		}				
	}
}
