/*
 * Spins the object about its local up axis, 10 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class ContinuousSpin : MonoBehaviour
{
public void Start () {

}

public void Update () {
	transform.Rotate(Vector3.up * 10 * Time.deltaTime);
}
}
