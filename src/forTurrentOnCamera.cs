/*
 * Every frame stores in static anglecam the angle, 0 to 180 degrees, between this forward and
 * forturrentadil.target.
 */
using UnityEngine;
[System.Serializable]
public class forTurrentOnCamera : MonoBehaviour {

public static float anglecam;
public static Quaternion defaultpos;





public void Start () {


}

public void Update () {


Vector3 toTarget = forturrentadil.target.transform.position - transform.position ;

  anglecam = Vector3.Angle(transform.forward , toTarget);
  
}
}
