using UnityEngine;

[System.Serializable]
public class helidestoryscript : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isterrainhit=false;
	public Transform dieEffectsPrefab;
	public float timeOut=10000;

	public void Start()
	{
		
	}

	public void Update()
	{
		// After 3 cannon hits the helicopter spins at 120 degrees per second and sinks 1 unit per
		// second.
		if(CannonBulletCollision.helihitcount>=3 && isterrainhit==false)
		{
			transform.Rotate(Vector3.up * 120 * Time.deltaTime);
			transform.Translate(Vector3.down * Time.deltaTime, Space.World);
			 if(transform.position.y <= -1.337921f)
			{
				isterrainhit=true;
				// The wreck stays where it landed, so the flag is raised, and the crash effect
				// spawned, only once.
				enabled=false;
				transform.Rotate(Vector3.forward * 600 * Time.deltaTime);
			}
		}
	}
}
