using UnityEngine;

[System.Serializable]
public class menuturrentmovement : MonoBehaviour {
public float smooth = 2.0f;

public float tiltAngle = 30.0f;
public Quaternion target;
public int i;


public float rotateSpeed = 20;
public float angle = 100 ;

public void Start () {

}

public void Update () {

// PingPong sweeps yaw between 0 and 40 degrees at 20 degrees per second, taking 2 seconds each
// way.
transform.rotation = Quaternion.Euler (0 , Mathf.PingPong(Time.time * 20, 40), 0);

}
}
