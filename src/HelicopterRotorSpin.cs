/*
 * Spins the main rotor 1200 degrees per second about its up axis unless
 * helidestoryscript.isterrainhit is set.
 */
using UnityEngine;

[System.Serializable]
public class HelicopterRotorSpin : MonoBehaviour
{
	public GameObject topfan;

	public void Update ()
	{
		if(!helidestoryscript.isterrainhit)
		transform.Rotate(Vector3.up * 1200 * Time.deltaTime);
	}
}
