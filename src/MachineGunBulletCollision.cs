/*
 * Handles an enemy machine-gun bullet striking the player: every hit raises the health-fall flag
 * and destroys the bullet. A static counter shared by all bullets takes two health on every
 * fourteenth hit. Once health reaches zero, the player is marked destroyed and the tank is
 * replaced by an explosion.
 */
using UnityEngine;

[System.Serializable]
public class MachineGunBulletCollision : MonoBehaviour
{
	[System.NonSerialized]
	public static int countBulletCollision;
	public Transform dieEffectsPrefab;
	public Transform sparkEffect;
	
	public void OnCollisionEnter(Collision other)
	{
		// Hits are ignored while paused, after game over or once the player is gone.
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
		{
			return;
		}
		
		if (other.gameObject.tag=="Player")
		{
			countBulletCollision++;
			GameControllerScript.isHealthFall=true;
			
			// Hits 14, 28 and so on each cost 2 health, and the counter restarts; other hits only
			// show a brief spark.
			if(countBulletCollision==14)
			{
				countBulletCollision=0;
				
				GameControllerScript.playerHealth-=2;
				Destroy(this.gameObject);
			}
			else
			{
				var clone = (Transform)Instantiate(sparkEffect, transform.position, transform.rotation);//instantiate an explosion here.
				Destroy(clone.gameObject, 0.18f);
				Destroy(this.gameObject);
			}
			
			if(GameControllerScript.playerHealth<=0)
			{
				EnemyBulletCollision.isPlayerDestroyed = true;
				Destroy(other.gameObject);//Destroy player tank
				Destroy(GameObject.Find("Player Tank"));//Destroy child player tank
				Destroy(this.gameObject);//Destroy bullet
				var effectClone = (Transform)Instantiate(dieEffectsPrefab, transform.position, transform.rotation);//Instantiate an explosion here.
				Destroy(effectClone.gameObject, 2);
			}
		}
	}
}
