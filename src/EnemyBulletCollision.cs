/*
 * Counts an enemy shell's hits: a friend tank named friend1 or friend2 is destroyed, with an
 * effect, on its second hit, and anything tagged Player loses 10 health and is destroyed once
 * health is at or below zero. The static flags and counters are shared by every shell and read by
 * other scripts. Nothing happens, and the shell itself stays, while the game is paused or over or
 * the player is already destroyed.
 */
using UnityEngine;

/// <summary>
/// The enemies' shell. Two hits destroy a friend; each hit on the player tank takes 10 health.
/// </summary>
[System.Serializable]
public class EnemyBulletCollision : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isPlayerDestroyed, isfriend1destroyed, isfriend2destroyed;
	[System.NonSerialized]
	public static int hitf1, hitf2;
	public Transform dieEffectsPrefab;

	public void OnCollisionEnter(Collision other)
	{
		if (GameControllerScript.isPause || isPlayerDestroyed || GameControllerScript.gameOver)
		{
			return;
		}

		if (other.gameObject.name == "friend1")
		{
			hitf1++;
			if (hitf1 == 2)
			{
				isfriend1destroyed = true;
				DestroyWithEffect(other.gameObject);
			}
		}
		if (other.gameObject.name == "friend2")
		{
			hitf2++;
			if (hitf2 == 2)
			{
				isfriend2destroyed = true;
				DestroyWithEffect(other.gameObject);
			}
		}
		if (other.gameObject.tag == "Player")
		{
			GameControllerScript.isHealthFall = true;
			GameControllerScript.playerHealth -= 10;
			if (GameControllerScript.playerHealth <= 0)
			{
				isPlayerDestroyed = true;
				DestroyWithEffect(other.gameObject);
			}
		}
		// Reached for every collision not skipped above, including ones with plain scenery, so a
		// shell is removed after its first counted collision.
		Destroy(this.gameObject);
	}

	void DestroyWithEffect(GameObject target)
	{
		Destroy(target);
		var effectClone = (Transform)Instantiate(dieEffectsPrefab, transform.position, transform.rotation);
		Destroy(effectClone.gameObject, 2);
	}
}
