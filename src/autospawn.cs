/*
 * Activates tanks in three groups, each when every watched object of the earlier group has no
 * MeshCollider left in its hierarchy. Flags in tankActive gate each check. Needs at least 12
 * tankArray entries and 3 tankActive entries.
 */
using UnityEngine;
[System.Serializable]
public class autospawn : MonoBehaviour {

public GameObject[] tankArray;
public bool[] tankActive;
public void Start () {

}

public void Update () {

    // tankArray[0] without colliders brings in entries 1 and 5.
    if(tankArray[0].GetComponentsInChildren(typeof(MeshCollider)).Length==0 && !tankActive[0]){
    
    tankArray[1].SetActive(true);
    tankArray[5].SetActive(true);
    tankActive[0]=true;
    // Clearing tankActive[1] lets the next group's check run.
    tankActive[1]=false;
    print(tankActive[1]);
    
    
    }
    
    // Entries 1 and 5 both without colliders bring in entries 2, 3, 4 and 6.
    if(tankArray[1].GetComponentsInChildren(typeof(MeshCollider)).Length==0 &&  tankArray[5].GetComponentsInChildren(typeof(MeshCollider)).Length==0  && !tankActive[1]){
    
    tankArray[2].SetActive(true);
    tankArray[3].SetActive(true);
    tankArray[4].SetActive(true);
    tankArray[6].SetActive(true);
    tankActive[1]=true;
    tankActive[2]=false;
    
    }
    
    
    
    
    // All four of entries 2, 3, 4 and 6 without colliders bring in entries 7 through 11.
    if(tankArray[2].GetComponentsInChildren(typeof(MeshCollider)).Length==0 && tankArray[3].GetComponentsInChildren(typeof(MeshCollider)).Length==0 && tankArray[4].GetComponentsInChildren(typeof(MeshCollider)).Length==0 && tankArray[6].GetComponentsInChildren(typeof(MeshCollider)).Length==0 && !tankActive[2]){
    
    
    tankArray[7].SetActive(true);
    tankArray[8].SetActive(true);
    tankArray[9].SetActive(true);
    tankArray[10].SetActive(true);
    tankArray[11].SetActive(true);
    
    
    tankActive[2]=true;
    
    }
    
    

}
}
