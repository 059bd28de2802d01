using UnityEngine;
[System.Serializable]
public class lookattank : MonoBehaviour
{
public GameObject thetank;
public GameObject parent;


public void Start () {

}

public void Update () {
  // Found by name every frame, replacing any value assigned to thetank.
  thetank = GameObject.Find("Main_Turre");
// Determine which direction to rotate towards
Vector3 targetDirection = thetank.transform.position - transform.position;
// The step size is equal to speed times frame time.
float singleStep = 1.5f * Time.deltaTime;
// Rotate the forward vector towards the target direction by one step
Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetDirection, singleStep, 0.0f);
// Draw a ray pointing at our target
   Debug.DrawRay(transform.position, newDirection, Color.red);
    // Calculate a rotation a step closer to the target and applies rotation to this object
transform.rotation = Quaternion.LookRotation(newDirection);
}
}
