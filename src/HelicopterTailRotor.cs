/*
 * Turns the tail rotor 170 degrees per second about its local x axis unless
 * helidestoryscript.isterrainhit is set.
 */
using UnityEngine;

[System.Serializable]
public class HelicopterTailRotor : MonoBehaviour 
{
	public GameObject topfan;
	
	public void Update() 
	{
	 if(!helidestoryscript.isterrainhit)
		transform.Rotate(Vector3.right * 170 * Time.deltaTime);
	}
}
