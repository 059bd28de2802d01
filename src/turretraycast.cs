/*
 * Every frame casts a 150-unit ray along this forward. When the hit object's first child is named
 * gb1 to gb4, it stores 1 to 4 in static autotex, which TextureOnObjects tests for 1. A miss
 * leaves autotex unchanged.
 */
using UnityEngine;

[System.Serializable]
public class turretraycast : MonoBehaviour {

public Color ColorMult = Color.white;
public Texture tex;

public static int autotex;
public Texture texture;




public void Start () {


}

public void Update () {

      // Converts local forward to world space so the ray follows the turret's rotation.
      Vector3 forward = transform.TransformDirection(Vector3.forward);
     RaycastHit hit;
     // The drawn ray matches the 150-unit cast distance.
     Debug.DrawRay(transform.position, forward * 150 , Color.green);  
   
     
      if (Physics.Raycast (transform.position, forward,out hit,150)) {
      Debug.Log("Hit");
      
      // An object without children is passed over; any other child name leaves autotex
      // unchanged.
      if(hit.transform.childCount > 0)
      if(hit.transform.GetChild(0).gameObject.name=="gb1" ){
      
      autotex=1;
      
      print("gb1"+autotex);
      
      }else if (hit.transform.GetChild(0).gameObject.name=="gb2") {
      print("gb2");
      
      autotex=2;
      
      }else if (hit.transform.GetChild(0).gameObject.name=="gb3") {
      print("gb3");
      
      autotex=3;
      
      }else if (hit.transform.GetChild(0).gameObject.name=="gb4") {
      print("gb4");
      
      autotex=4;
      
      } 
      
      }
      
      
      
      
     }
}
