/*
 * Handles what a cannon shell does when it strikes something: it branches on the tag of the object
 * hit, plays an explosion clip, spawns short- or long-lived effect prefabs and destroys the shell.
 * Hits on enemies and structures also remove the target, spawn wreck or replacement prefabs at the
 * shell's position or at fixed world points, and add to XP and kill counters held as static fields
 * on GameControllerScript. Some targets need several hits, tracked by static counters that every
 * shell shares, so the count outlives each shell. Start must run before any collision, because it
 * fills the spawn-point list and the player reference that FindClosestEnemy reads.
 */
using System;
using UnityEngine;

[Serializable]
public class CannonBulletCollision : MonoBehaviour
{
	/// <summary>
	/// Played at the shell's position through PlayExplosionSound. PlayClipAtPoint plays from a
	/// temporary object of its own, so the sound keeps going after the shell is destroyed in the
	/// same call.
	/// </summary>
	public AudioClip explosionSound;

	/// <summary>
	/// The large effect used for kills, while smallExplosion marks hits that destroy nothing, such
	/// as scenery or a target that still needs more hits.
	/// </summary>
	public Transform dieEffectsPrefab;
	public Transform smallExplosion;
	public Transform fireEffect;
	/// <summary>
	/// Used as the delay, in seconds, for every Destroy of a spawned effect, so with 10000 a
	/// spawned effect is only removed after 10000 seconds.
	/// </summary>
	public float timeOut = 10000;
	public float largeExpTimeOut = 7;
	/// <summary>
	/// Static, so every shell shares one count. The tank branch sets it back to 0 in the same call
	/// that raises it.
	/// </summary>
	[NonSerialized]
	static private int tankDestroyCount = 0;
	public GameObject normalCannon1;
	public GameObject normalCannon2;
	public GameObject normalCannon3;
	public GameObject normalCannon4;
	/// <summary>
	/// The wreck prefab put in place of a removed cannon, at a fixed point for cannons 1, 3 and 4
	/// and at the shell's position for cannon 2.
	/// </summary>
	public GameObject cannonlDestroy;
	public GameObject oilTanker1;
	public GameObject oilTanker2;
	public GameObject oilTankerDestroyed;
	[NonSerialized]
	static public int a = 0;
	public GameObject rocketLanucherNormal;
	public GameObject rocketLanucherDestroy;
	public GameObject destroyMachine;
	public GameObject normalMachineGun;
	/// <summary>
	/// Shared by every shell and every launcher hit. It counts to 3 and is set back to 0 on the
	/// destroying hit.
	/// </summary>
	[NonSerialized]
	static public int rocketLanucherCollisionCount = 0;
	/// <summary>
	/// Set to true by any machine-gun kill. No branch here clears it.
	/// </summary>
	[NonSerialized]
	static public bool isMachineDestroy = false;
	[NonSerialized]
	static public int helihitcount = 0;
	public Transform spawnenemy;
	public GameObject self;
	
//////////requied variable
	public Transform sEnemy1;
	public Transform sEnemy2;
	public Transform sEnemy3;
	public Transform sEnemy4;
	public Transform sEnemy5;
	public Transform sEnemy6;
	public Transform sEnemy7;
	public Transform sEnemy8;
	public Transform sEnemy9;
	
	/// <summary>
	/// Filled with "Camp" objects in Start and replaced with "camp2" objects once XP passes 4. It
	/// is read only when a destroyed Enemy3 is respawned.
	/// </summary>
	public GameObject[] enemiespos1;
	public int n;
	public float x = -33.98889f;
	public float y = 52.78797f;
	[NonSerialized]
	static public int enemy7SpawnPoint = 0;

    [NonSerialized]
	static public int gb1hitcount = 2;
	[NonSerialized]
	static public int gb2hitcount = 2;
	[NonSerialized]
	static public int gb3hitcount = 2;
	[NonSerialized]
	static public int gb4hitcount = 2;


	/// <summary>
	/// Each new shell runs this once. GameObject.Find returns null when no object is named "Player
	/// Tank", and FindClosestEnemy then fails on self.transform.
	/// </summary>
	public virtual void  Start ()
	{
		enemiespos1 = GameObject.FindGameObjectsWithTag("Camp");
		self = GameObject.Find("Player Tank");
	}

	/// <summary>
	/// Only one tag block can match, since each block compares the same tag string with a different
	/// literal. The later blocks still test the tag after a match, but none of them passes.
	/// </summary>
	public virtual void  OnCollisionEnter (Collision other)
	{
		// Stops any further contact callbacks between this shell and the object hit, so one impact
		// is handled only once.
		Physics.IgnoreCollision(other.collider, collider);
		Transform explosion3;
		//small enemy
		if (other.gameObject.tag == "Enemy3") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				// The assignment inside the call returns the new total, so the saved "XPPoint"
				// value and xpPoint stay equal. For example, 4 becomes 5, and 5 is both stored and
				// saved.
				PlayerPrefs.SetInt ("XPPoint", GameControllerScript.xpPoint = GameControllerScript.xpPoint + 1);
				PlayerPrefs.Save ();
				// With the example above, 5 > 4, so the respawn in this same call already picks
				// from the "camp2" points. Later shells start again from "Camp" in their own
				// Start, and switch again when they hit an Enemy3.
				if (GameControllerScript.xpPoint > 4)
					enemiespos1 = GameObject.FindGameObjectsWithTag ("camp2");

				// GetChild(0) throws when the target has no children, so every Enemy3 object needs
				// at least one child. A "gb6" child also removes the target's parent, and no
				// replacement is spawned for it below.
				if (other.transform.GetChild (0).gameObject.name == "gb6")
					Destroy (other.gameObject.transform.parent.gameObject);

				// Destroy only takes effect at the end of the frame. That is why the lines below
				// can still read transform.position and other.transform after these calls.
				Destroy (other.gameObject);
				Destroy (gameObject);
				Transform explosion4 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion4.gameObject, timeOut);

				//////spawning here
				if (other.transform.GetChild (0).gameObject.name == "gb1")
					Instantiate (sEnemy1, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				// Each gbN child name spawns the matching sEnemyN at a random point from
				// enemiespos1. Random.Range with ints excludes the upper bound, so the index stays
				// in range, but an empty list makes Range(0, 0) return 0 and the index then
				// throws.
				if (other.transform.GetChild (0).gameObject.name == "gb2")
											  Instantiate (sEnemy2, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb3")
					Instantiate (sEnemy3, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb4")
									  Instantiate (sEnemy4, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb5")
										  Instantiate (sEnemy5, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb7")
										  Instantiate (sEnemy7, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb8")
										  Instantiate (sEnemy8, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);
				if (other.transform.GetChild (0).gameObject.name == "gb9")
										  Instantiate (sEnemy9, enemiespos1 [UnityEngine.Random.Range (0, enemiespos1.Length)].transform.position, Quaternion.identity);


		}
				//end of small enemy spawning
		if (other.gameObject.tag == "Terrain") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "TreeB") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}


		if (other.gameObject.tag == "TreeA") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "Enemy7") {
				PlayExplosionSound ();
				// Enemy7 uses the large effect. Its replacement, spawnenemy, always faces 180
				// degrees about the y axis at the next point in the rotation below.
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
				Destroy (other.gameObject);
				// enemy7SpawnPoint is static, so all shells share one spawn rotation through 9 fixed
				// points: 0→1→…→8→0. Each "Enemy7" kill uses the next point. Because it is static,
				// the point reached is kept across scene reloads.
				if (enemy7SpawnPoint == 0) {
						Instantiate (spawnenemy, new Vector3 (-33.98889f, 0.109711f, 52.78797f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 1;
				} else if (enemy7SpawnPoint == 1) {
						Instantiate (spawnenemy, new Vector3 (-30.11329f, 0.109711f, 31.88365f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 2;
				} else if (enemy7SpawnPoint == 2) {
						Instantiate (spawnenemy, new Vector3 (-24.21355f, 0.109711f, 26.51906f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 3;
				} else if (enemy7SpawnPoint == 3) {
						Instantiate (spawnenemy, new Vector3 (-21.58905f, 0.109711f, 13.74686f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 4;
				} else if (enemy7SpawnPoint == 4) {
						Instantiate (spawnenemy, new Vector3 (-44.86163f, 0.109711f, -4.209948f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 5;
				} else if (enemy7SpawnPoint == 5) {
						Instantiate (spawnenemy, new Vector3 (-29.10041f, 0.109711f, -5.368042f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 6;
				} else if (enemy7SpawnPoint == 6) {
						Instantiate (spawnenemy, new Vector3 (-40.18636f, 0.109711f, -16.19049f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 7;
				} else if (enemy7SpawnPoint == 7) {
						Instantiate (spawnenemy, new Vector3 (-61.31192f, 0.109711f, 13.07423f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 8;
				} else if (enemy7SpawnPoint == 8) {
						Instantiate (spawnenemy, new Vector3 (-66.92949f, 0.109711f, 7.066243f), Quaternion.Euler (0, 180, 0));
						enemy7SpawnPoint = 0;
				}
		}



		if (other.gameObject.tag == "level2heli") {
				PlayExplosionSound ();
				// helihitcount is static and is reset when a level starts. The large effect plays only on
				// the exact 3rd hit, and later hits give only the small explosion.
				helihitcount++;
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);

				if (helihitcount == 3) {
						explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
						Destroy (explosion3.gameObject, timeOut);
				}
				// Each hit removes only the shell. The helicopter itself is never destroyed in
				// this method, whatever the count reaches.
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "TreeC") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "TreeD") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "TreeE") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "TreeF") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "BrickBlock") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "Help") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "Container") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "Box") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "Tent") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "SignalStop") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "Factory") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "GraveYard") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "WreckedBuilding") {
				PlayExplosionSound ();

				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		//cannon destroy
		if (other.gameObject.tag == "CannonNormal1") {
				// Each cannon kill gives 5 XP and one destroyed-cannon count. Cannon 1's wreck
				// goes to a fixed point with normalCannon1's rotation, so that field must still be
				// assigned here.
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 5;
				GameControllerScript.cannonGunDestroyedCount++;
				PlayExplosionSound ();
				Vector3 pos = new Vector3 (-46.90132f, 0.04936005f, 17.06896f);
				Quaternion rot = normalCannon1.transform.rotation;
				Destroy (other.gameObject);
				Instantiate (cannonlDestroy, pos, rot);
				Vector3 pos1 = new Vector3 (-43.48731f, 0.3832154f, 16.80618f);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, pos1, rot);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}

		// Unlike cannons 1, 3 and 4, this wreck and its effect use the shell's own position and
		// rotation.
		if (other.gameObject.tag == "CannonNormal2") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 5;
				GameControllerScript.cannonGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Instantiate (cannonlDestroy, transform.position, transform.rotation);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "CannonNormal3") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 5;
				GameControllerScript.cannonGunDestroyedCount++;
				PlayExplosionSound ();
				Vector3 pos = new Vector3 (-47.34832f, 0.2306252f, 35.65545f);
				// The large effect is placed at a second fixed point near the wreck, not where the
				// shell landed.
				Quaternion rot = normalCannon3.transform.rotation;
				Destroy (other.gameObject);
				Instantiate (cannonlDestroy, pos, rot);
				Vector3 pos1 = new Vector3 (-46.76529f, -0.3317585f, 36.40991f);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, pos1, rot);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "CannonNormal4") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 5;
				GameControllerScript.cannonGunDestroyedCount++;
				PlayExplosionSound ();
				// The wreck's z is 7 units behind normalCannon4's position. That field must still
				// point at a live object, otherwise reading its transform throws.
				Vector3 pos = new Vector3 (-58.42314f, 0.2361928f, normalCannon4.transform.position.z - 7);
				Quaternion rot = normalCannon4.transform.rotation;
				Destroy (other.gameObject);
				Instantiate (cannonlDestroy, pos, rot);
				Vector3 pos1 = new Vector3 (-57.86148f, -0.3340163f, 36.46279f);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, pos1, rot);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		//rocket lanucher destroy
		if (other.gameObject.tag == "RocketLanucher") {
				// XP is added on every hit, so a launcher gives 30 XP over its 3 hits.
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 10;
				// Trace of three hits: counts 1 and 2 give only a small explosion and leave the
				// launcher standing. Count 3 resets to 0, sets the destroyed flag and removes the
				// launcher. XP is added on all three hits.
				rocketLanucherCollisionCount++;
				if (rocketLanucherCollisionCount == 3) {
						rocketLanucherCollisionCount = 0;
						GameControllerScript.isRocketLanucherDestroyed = true;
						PlayExplosionSound ();
						// The wreck is placed 9 units back on x, 0.5 up and 7 back on z from
						// rocketLanucherNormal, so that field must point to a live object.
						Vector3 pos = new Vector3 (rocketLanucherNormal.transform.position.x - 9, rocketLanucherNormal.transform.position.y + 0.5f, rocketLanucherNormal.transform.position.z - 7);
						Quaternion rot = rocketLanucherNormal.transform.rotation;
						// These finds look objects up by name anywhere in the scene, and each
						// removes only the first match.
						Destroy (GameObject.Find ("pac_3_lau0"));
						Destroy (GameObject.Find ("pac_3_laun"));
						Destroy (GameObject.Find ("window"));
						Destroy (other.gameObject);
						Instantiate (rocketLanucherDestroy, pos, rot);
						explosion3 = (Transform)Instantiate (dieEffectsPrefab, pos, rot);
						Destroy (explosion3.gameObject, timeOut);
						// The fire effect spawns at a fixed world point and is never scheduled for
						// removal.
						Instantiate (fireEffect, new Vector3 (-52.79785f, 0.798625f, -0.6848311f), Quaternion.Euler (0, 0, 0));
						Destroy (gameObject);
				} else {
						// Non-destroying hits make no sound. Only the third hit calls
						// PlayExplosionSound.
						explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
						Destroy (explosion3.gameObject, timeOut);
						Destroy (gameObject);
				}
		}
		//machinegun destroy
		if (other.gameObject.tag == "MachineGun") {
				// Each machine-gun kill gives 3 XP. The wreck goes to the object tagged
				// "MachBox1", and FindGameObjectWithTag returns null when none exists, so
				// .transform would then throw.
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox1").transform.position;
				// Quaternion.Euler(0, 0, 0) is the identity rotation, so the wreck takes no
				// rotation from the gun or the shell.
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}

		// The same as the first gun, except that the wreck is placed at the "MachBox2" object.
		if (other.gameObject.tag == "MachineGun2") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox2").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}

		// There is no MachineGun3 block, so a gun with that tag falls through to no branch here.
		if (other.gameObject.tag == "MachineGun4") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox4").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "MachineGun5") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox5").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "MachineGun6") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox6").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "MachineGun7") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox7").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "MachineGun8") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.machineGunDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				Vector3 pos = GameObject.FindGameObjectWithTag("MachBox8").transform.position;
				Instantiate (destroyMachine, pos, Quaternion.Euler (0, 0, 0));
				explosion3 = (Transform)Instantiate (smallExplosion, pos, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				isMachineDestroy = true;
				Destroy (gameObject);
		}
		// Shells that strike an existing wreck only explode. The wreck stays in place.
		if (other.gameObject.tag == "CannonDestroy") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "RocketDestroy") {
				PlayExplosionSound ();
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
				Destroy (gameObject);
		}
		//oil tanker destroy
		if (other.gameObject.tag == "OilTanker1") {
				// Each tanker kill gives 3 XP and leaves a wreck and a fire effect at the shell's
				// position. The fire effect is not timed for removal.
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				// The effects spawn at the shell's position, as for tankers 2, 3, 4 and 5.
				PlayExplosionSound ();
				Destroy (other.gameObject);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, transform.position, Quaternion.Euler (0, 0, 0));
				Instantiate (fireEffect, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "OilTanker2") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				// Tankers 2, 3 and 5 give the large effect the shell's rotation, while tankers 1
				// and 4 use the identity rotation. The wreck and fire always use the identity
				// rotation.
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, transform.position, Quaternion.Euler (0, 0, 0));
				Instantiate (fireEffect, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "OilTanker3") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, transform.position, Quaternion.Euler (0, 0, 0));
				Instantiate (fireEffect, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "OilTanker4") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, transform.position, Quaternion.Euler (0, 0, 0));
				Instantiate (fireEffect, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "OilTanker5") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				PlayExplosionSound ();
				Destroy (other.gameObject);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, transform.position, Quaternion.Euler (0, 0, 0));
				Instantiate (fireEffect, transform.position, Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}
		if (other.gameObject.tag == "OilTanker6") {
				GameControllerScript.xpPoint = GameControllerScript.xpPoint + 3;
				GameControllerScript.oilTankerDestroyedCount++;
				// Tanker 6 ignores where the shell hit. Its effect, wreck and fire all go to one
				// fixed point, with the wreck turned by Euler(-90, 90, 0).
				Vector3 pos1 = new Vector3 (-45.59303f, -0.2718631f, 48.72193f);
				PlayExplosionSound ();
				Destroy (other.gameObject);
				explosion3 = (Transform)Instantiate (dieEffectsPrefab, pos1, Quaternion.Euler (0, 0, 0));
				Destroy (explosion3.gameObject, timeOut);
				Instantiate (oilTankerDestroyed, new Vector3 (-45.59303f, -0.2718631f, 48.72193f), Quaternion.Euler (-90, 90, 0));
				Instantiate (fireEffect, new Vector3 (-45.59303f, -0.2718631f, 48.72193f), Quaternion.Euler (0, 0, 0));
				Destroy (gameObject);
		}

		if (other.gameObject.tag == "OilTankerDestroy") {
				// Calls PlayClipAtPoint directly, which plays the same clip at the same point as
				// PlayExplosionSound.
				AudioSource.PlayClipAtPoint (explosionSound, transform.position);
				explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
				Destroy (explosion3.gameObject, timeOut);
				Destroy (gameObject);
				Destroy (gameObject);
		}
		//tank destroy
		if (other.gameObject.tag == "Enemy1" || other.gameObject.tag == "Enemy2" || other.gameObject.tag == "Enemy4" || other.gameObject.tag == "Enemy5" || other.gameObject.tag == "Enemy6" || other.gameObject.tag == "Enemy8" || other.gameObject.tag == "Enemy9" || other.gameObject.tag == "Enemy10" || other.gameObject.tag == "Enemy11" || other.gameObject.tag == "Enemy12") {
				// Trace: the count starts at 0 and is raised to 1, so the first branch runs and
				// sets it back to 0. With only this code changing it, each hit on one of these
				// tags destroys the tank, gives 5 XP and adds one kill.
				tankDestroyCount++;
				if (tankDestroyCount == 1) {
						GameControllerScript.xpPoint = GameControllerScript.xpPoint + 5;
						GameControllerScript.tankDestroyedCount++;
						tankDestroyCount = 0;
						PlayExplosionSound ();
						Destroy (other.gameObject);
						Transform explosion = (Transform)Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
						Destroy (explosion.gameObject, timeOut);
						Destroy (gameObject);
				}
				 else {
						explosion3 = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
						Destroy (explosion3.gameObject, timeOut);
						Destroy (gameObject);
				}
		}
	}

	/// <summary>
	/// Returns the "Camp" object nearest the player tank found in Start, or null when no object
	/// carries that tag.
	/// </summary>
	public virtual GameObject FindClosestEnemy ()
	{
		GameObject[] others = GameObject.FindGameObjectsWithTag("Camp");
		
		GameObject closest = null;
		var distance = Mathf.Infinity;
		Vector3 position = self.transform.position;
		foreach (GameObject camp in others) {
				Vector3 diff = (camp.transform.position - position);
				// Squared distances compare the same way as real distances, so the square root is
				// skipped. For example, 9 < 16 just as 3 < 4.
				float curDistance = diff.sqrMagnitude;
				// The comparison is strict, so on a tie the camp found first is kept.
				if (curDistance < distance) {
						closest = camp;
						distance = curDistance;
				}
		}

		return closest;
	}

	/// <summary>
	/// Most branches play their sound through this method. OilTankerDestroy calls PlayClipAtPoint
	/// itself, and non-destroying launcher and tank hits play nothing.
	/// </summary>
	public virtual void  PlayExplosionSound ()
	{
			// The "Sound Status" setting is not read, so the clip always plays.
			AudioSource.PlayClipAtPoint (explosionSound, transform.position);
	}
	public virtual void  Main ()
	{
		
	}

}
