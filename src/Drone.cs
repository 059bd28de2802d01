/*
 * Lets the player pick a ground point through the drone camera and set off an explosion there.
 * While GunScript.isDroneView is set and this drone still has its shot, a left click in the editor
 * or a lifted touch on other platforms casts a ray from the drone camera, stores the point hit and
 * raises isDrop. Later in the same Update the drop is resolved: tagged targets are disabled, and
 * some are counted on GameControllerScript. A three-second wait then turns off the drone, its
 * camera and the drone-view flag, and brings back the default camera. DroneMoveing owns the
 * cameras and starts the drone view.
 */
using System;
using UnityEngine;

[Serializable]
public class Drone : MonoBehaviour
{
    public float speed;
    public DroneMoveing SDroneMoving;
    public GunScript SGunScript;
    public GameObject droneExplosion;
    public Ray ray;
    /// <summary>
    /// Keeps the result of the last pick, and the drop code reads its collider.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// Static, so every Drone shares it. It is written only when a ray strikes a collider.
    /// </summary>
    [NonSerialized]
    public static Vector3 hitPosition;
    /// <summary>
    /// Deadline for closing the drone view, set to three seconds after the pick.
    /// </summary>
    public float mytime;
    /// <summary>
    /// Raised by every drop, hit or miss, and it arms the timeout check below.
    /// </summary>
    bool isTime;
    /// <summary>
    /// One-frame flag: it is set by a pick and cleared when the drop is handled later in the same
    /// Update.
    /// </summary>
    public bool isDrop;
    /// <summary>
    /// Cleared by the first drop, which stops any further picks from this Drone.
    /// </summary>
    public bool isHiting;
    public Drone()
    {
        speed = 2f;
        isHiting = true;
    }

    void Start()
    {
    }

    void Update()
    {
        Rect rect;
        if (isHiting && GunScript.isDroneView)
        {
            // The pick area is the full height minus the right-most 100 pixels. On a
            // 1280-pixel-wide screen it spans x from 0 to 1180.
            rect = new Rect(0,0, (Screen.width - 100), Screen.height);
            // Both editor platforms take mouse input, and every other platform takes touch input.
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (rect.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
                {
                    isDrop = true;
                    // A pick at Time.time 10 gives 13, so the view closes on the first frame after
                    // 13 seconds.
                    mytime = Time.time + 3;
                    ray = SDroneMoving.gamePlayCam.ScreenPointToRay(Input.mousePosition);
                    // If the ray hits nothing, hit is cleared, and the drop below takes the miss
                    // branch.
                    if (Physics.Raycast(ray, out hit))
                    {
                        hitPosition = hit.point;
                        print("hit: " + hit.collider.gameObject.tag);
                    }
                }
            }
            else
            {
                // Touch 0 is read only when not in the editor, and only while a finger is down.
                if (Input.touchCount > 0 && rect.Contains(Input.GetTouch(0).position))
                {
                    // The drop fires when the finger lifts, not when it touches down.
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        isDrop = true;
                        mytime = Time.time + 3;
                        ray = SDroneMoving.gamePlayCam.ScreenPointToRay(Input.GetTouch(0).position);
                        if (Physics.Raycast(ray, out hit))
                        {
                            hitPosition = hit.point;
                            print("hit: " + hit.collider.gameObject.tag);
                        }
                    }
                }
            }

        }
        // This check runs before the drop check. On the frame of a drop it therefore sees isTime
        // still false, and it starts counting on later frames.
        if (isTime)
        {
            if (Time.time > mytime)
            {
                GunScript.isDroneView = false;
                this.transform.gameObject.SetActive(false);
                SDroneMoving.gamePlayCamObj.SetActive(false);
                SDroneMoving.defaultCam.SetActive(true);
                isTime = false;
            }
        }
        if (isDrop)
        {
            print("True");
            isDrop = false;
            // Clearing isHiting here ends picking for this drone, and GunScript is told the drone
            // is no longer active.
            isHiting = false;
            GunScript.isDroneActive = false;
            // On a miss hit.collider is null, so each branch tests it before reading the tag.
            // Machine-gun tags are disabled and counted in machineGunDestroyedCount.
            if (hit.collider != null && (hit.collider.gameObject.tag == "MachineGun" || hit.collider.gameObject.tag == "MachineGun2" || hit.collider.gameObject.tag == "MachineGun3"
                || hit.collider.gameObject.tag == "MachineGun4" || hit.collider.gameObject.tag == "MachineGun5" || hit.collider.gameObject.tag == "MachineGun6"
                || hit.collider.gameObject.tag == "MachineGun7" || hit.collider.gameObject.tag == "MachineGun8"))
            {
                isTime = true;
                Instantiate(droneExplosion, hitPosition, transform.rotation);
                hit.transform.gameObject.SetActive(false);
                GameControllerScript.machineGunDestroyedCount++;
            }
            else if (hit.collider != null && (hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy4"
                || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Enemy7" || hit.collider.gameObject.tag == "Enemy8"
                || hit.collider.gameObject.tag == "Enemy9" || hit.collider.gameObject.tag == "Enemy10" || hit.collider.gameObject.tag == "Enemy11" || hit.collider.gameObject.tag == "Enemy12"))
            {
                // Tank tags are disabled in the same way, but they are counted in
                // tankDestroyedCount.
                isTime = true;
                Instantiate(droneExplosion, hitPosition, transform.rotation);
                hit.transform.gameObject.SetActive(false);
                GameControllerScript.tankDestroyedCount++;
            }
            else if (hit.collider != null && (hit.collider.gameObject.tag == "CannonNormal1" || hit.collider.gameObject.tag == "CannonNormal2" || hit.collider.gameObject.tag == "CannonNormal3"
                || hit.collider.gameObject.tag == "CannonNormal4" || hit.collider.gameObject.tag == "RocketLanucher" || hit.collider.gameObject.tag == "OilTanker1"
                || hit.collider.gameObject.tag == "OilTanker2" || hit.collider.gameObject.tag == "OilTanker3" || hit.collider.gameObject.tag == "OilTanker4" || hit.collider.gameObject.tag == "OilTanker5"
                || hit.collider.gameObject.tag == "OilTanker6" || hit.collider.gameObject.tag == "OilTanker7" || hit.collider.gameObject.tag == "OilTanker8" || hit.collider.gameObject.tag == "OilTanker9"
                || hit.collider.gameObject.tag == "OilTanker10" || hit.collider.gameObject.tag == "OilTanker11" || hit.collider.gameObject.tag == "OilTanker12"))
            {
                // Cannon, rocket-launcher and oil-tanker tags are disabled without increasing any
                // counter.
                isTime = true;
                Instantiate(droneExplosion, hitPosition, transform.rotation);
                hit.transform.gameObject.SetActive(false);
            }
            else
            {
                // Miss branch: hitPosition still holds the last successful hit, or zero before any
                // hit. This explosion clone is destroyed after 2 seconds, while the clones in the
                // tagged branches are left in place.
                var go = Instantiate(droneExplosion, hitPosition, transform.rotation);
                Destroy(go, 2f);
                isTime = true;
            }
        }
    }
}
