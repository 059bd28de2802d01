/*
 * Turns an enemy launcher toward the object named "Player Tank" each frame and, while that object
 * is within attackDist of the model, fires copies of a child rocket on a timer. Update calls
 * Attack when in range, and Attack starts a repeating Anim call only once. Leaving range cancels
 * the timer and clears the flag, so coming back into range starts it again. Anim clones the
 * "Rocket" child at rocketPostion, pushes the clone forward, plays the attack clip, sets the
 * static isRocketFire and schedules HideRocket.
 */
using UnityEngine;

[System.Serializable]
public class LauncherEnemy : MonoBehaviour
{
	public float attackDist = 150;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
	private GameObject rocket;
	private GameObject rocketObject;
	private GameObject rocketCopy;
	public GameObject rocketPostion;
	public Transform lookAtTarget;	 
	public Transform model;
	private Transform player;
	private bool isRocketInstantiate;
	private bool isRigidBodyAdd;
	[System.NonSerialized]
	public static bool isRocketFire;
	private bool isAttackAnimationStart;
	
    public virtual void  Start()
    {
        player = GameObject.Find("Player Tank").transform;
        print("m1");
        // WrapMode.Once makes the attack clip play a single time for each Play call instead of
        // looping.
        model.animation[attackAnim.name].wrapMode = WrapMode.Once;
    }

	public virtual void Update()
	{
		Vector3 direction = player.position - transform.position;
		// Doubling the direction does not change the look rotation; zeroing x and z below keeps
		// the turn about the vertical axis so the launcher does not tilt.
		Quaternion rotation = Quaternion.LookRotation(direction * 2);
		rotation.x = 0;
		rotation.z = 0;
		transform.rotation = rotation;
		
		// Range is measured from the model's position, not from this transform.
		if (Vector3.Distance(model.position, player.position) <= attackDist)
		{	
			Attack();
			print("m2");
			this.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX;		
			 print("greater");
		}
	
		else
		{
			// Layer -1 drops the attack clip below other animation layers; it is raised to 2 when
			// a rocket fires.
			model.animation[attackAnim.name].layer = -1;
			CancelInvoke("Anim");
			isAttackAnimationStart = false;
			print("lower");
		}
	}
	
	 public virtual void  HideRocket()
    {
        // The delay is 0.7 s, and since HideRocket is invoked 0.6 s after firing, a clone is gone
        // about 1.3 s after launch.
        Destroy(GameObject.Find("Rocket(Clone)"), 0.7f);
    }
	
	public virtual void Attack()
	{
		player = GameObject.Find("Player Tank").transform;
		print("m3");
		

			if(isAttackAnimationStart == false)
			{
			// After 0.3 s "Anim" runs again every 4 s, until the player leaves range.
			InvokeRepeating("Anim", 0.3f ,4);
			isAttackAnimationStart = true;
			}
	}

	public virtual void  Anim()
	{
	Component[] launcherParts = GameObject.Find("Launcher_enemy").GetComponentsInChildren(typeof(Transform));
		
	foreach(Transform t in launcherParts)
	{
		if (t.gameObject.name == "Rocket")
		{
			
			t.gameObject.active = true;
			// The Rigidbody, BoxCollider and tag are added once per launcher, and clones made
			// later carry them along.
			if(isRigidBodyAdd == false)
			{
			print("m5");
		    t.gameObject.AddComponent(typeof(Rigidbody));
			t.gameObject.AddComponent(typeof(BoxCollider));
			t.gameObject.tag = "Rocket";
			t.rigidbody.mass = 0.4f;
			t.rigidbody.useGravity = false;
			isRigidBodyAdd = true;
			}

			// isRocketInstantiate is never set to true here, so a clone is made on every Anim
			// call.
			if(isRocketInstantiate == false)
			{


			rocketObject  = t.gameObject;
			rocketObject.transform.localScale = new Vector3(0.5F, 0.4F, 0.3F);
		 
		 	// If the clone has no Rigidbody, it is destroyed in the else branch below.
		 	rocketCopy = (GameObject)Instantiate(rocketObject, rocketPostion.transform.position, rocketPostion.transform.rotation);
		 		
 				if(rocketCopy.rigidbody)
    				{
 					// With int arguments the upper bound is excluded, so lift is a whole number
 					// from 300 to 309.
 					float lift = Random.Range(300,310);        
 					// The force is in the launcher's local space: 8 sideways, the lift upward and
 					// 2500 forward, turned into world space.
 					rocketCopy.rigidbody.AddForce(transform.TransformDirection(new Vector3(8,lift, 2500)));
					
              		model.animation[attackAnim.name].layer = 2;
					model.animation.Play(attackAnim.name);		
					
 					Vector3 direction = GameObject.Find("Player Tank").transform.position - transform.position;
        	 			RaycastHit hit;
        	 			// The ray's result only draws debug lines in the Scene view: red to the
        	 			// hit point, green along the incoming vector reflected about the surface
        	 			// normal.
        	 			if (Physics.Raycast(transform.position, direction, out hit))
        	 			{
        	    				if (hit.collider.tag == "Hit")
        	    				{
                    					Vector3 incomeVector = hit.point - transform.position;
                    					Vector3 reflectVector = Vector3.Reflect(incomeVector, hit.normal);
                    					Debug.DrawLine (transform.position, hit.point, Color.red);
                    					Debug.DrawRay (hit.point, reflectVector, Color.green);
            					}
        				}
					isRocketFire = true;
		
					// Returns the original child rocket to a fixed local position inside the
					// launcher.
					t.gameObject.transform.localPosition = new Vector3(-192.7407f,20.44312f,117.4433f);
					Invoke ("HideRocket", 0.6f);
        		}
        		else
        		{
        		Destroy(rocketCopy.gameObject);
        		}
 			}
		}
	}
}
	
	
	public virtual void Main(){}
}
