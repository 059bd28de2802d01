/*
 * Every frame picks the nearest object tagged "Enemy3" and publishes it as static target, with its
 * first child as targetChild. It then enables that target's TextureOnObjects marker and turns this
 * transform toward it. When forTurrentOnCamera.anglecam is outside the 0 to 35 degree window, it
 * turns toward refernce instead.
 */
using UnityEngine;
[System.Serializable]
public class forturrentadil : MonoBehaviour {

public GameObject closest;
public GameObject refernce;

 public static GameObject target;
 public float angel;
 public EnemyScript1 obj;
 public static GameObject targetChild;
public static string b;
public Transform d;

public void Start () {

}


public void Update () {

// With no tagged objects the loop never runs, so target stays the previous closest.
target = closest;
    GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy3");
      
        float distance = Mathf.Infinity;
        foreach(GameObject go in targets){
            Vector3 diff = (go.transform.position - transform.position);
            // Squared distance orders candidates the same as true distance and needs no square
            // root.
            float curdistance = diff.sqrMagnitude;
            if(curdistance<distance){
                closest = go;
                distance = curdistance;
            
            }
            target = closest;     
             targetChild= (target.transform.GetChild(0).gameObject);
        }
        
       



 // Needs a TextureOnObjects component on the chosen target.
 TextureOnObjects marker = (TextureOnObjects)target.GetComponent(typeof(TextureOnObjects));
 
marker.enabled = true;




   
   
    
Vector3 targetAngle = target.transform.position - transform.position;

 angel = Vector3.Angle(transform.forward , targetAngle);

// Both bounds are exclusive, so an angle of exactly 0 also falls to the refernce branch.
if(Mathf.Abs(forTurrentOnCamera.anglecam) > 0 && Mathf.Abs(forTurrentOnCamera.anglecam) < 35 ){


 

// At 60 fps this allows about 0.025 radians of turn per frame; the final 0 keeps the vector length
// unchanged.
float speed = 1.5f * Time.deltaTime;
        Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetAngle, speed, 0.0f);
       
       Debug.DrawRay(transform.position, newDirection, Color.red);
        // Calculate a rotation a step closer to the target and applies rotation to this object
        transform.rotation = Quaternion.LookRotation(newDirection);
        
        }else {
        
        Vector3 referenceDir= refernce.transform.position - transform.position;
        
        Vector3 newDirectionCamera = Vector3.RotateTowards(transform.forward, referenceDir, 1.5f * Time.deltaTime, 0.0f);
       
       Debug.DrawRay(transform.position, newDirectionCamera, Color.red);
        // Calculate a rotation a step closer to the target and applies rotation to this object
        transform.rotation = Quaternion.LookRotation(newDirectionCamera);
        
        }

      
      
      
      

  
    
}
}
