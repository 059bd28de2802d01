/*
 * Handles trigger contacts on the player by tag: an oil drum refills fuel to 100, ammo adds 10
 * rockets, power restores health to 100, and each of these pickups is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPickUp : MonoBehaviour {

    public virtual void OnTriggerEnter(Collider other) {
        print(other.name);
        if (other.gameObject.tag == "OilDrum") {
            fpsturret.fuel = 100;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "AmmoPickup") {
            GameControllerScript.cannonRocket += 10;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "PowerPickup") {
            GameControllerScript.playerHealth = 100;
            Destroy(other.gameObject);
	    }
	    // A "Fench" collider becomes solid; any other touched collider is made a trigger.
	    if (other.gameObject.tag == "Fench") 
	    {
	    other.gameObject.collider.isTrigger = false;
	    }
	    else
	    {other.gameObject.collider.isTrigger = true;}}
    public virtual void Main(){}
}
