/*
 * Holds references to sound on and off objects; both methods are empty.
 */
using UnityEngine;

[System.Serializable]
public class testjava : MonoBehaviour
{
public GameObject soundon;
public GameObject soundoff;

public void Start () {

}

public void Update () {

	

}
}
