/*
 * Holds a turn speed and player reference; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class destroy : MonoBehaviour {

public float turnSpeed = 0.4f;
public Transform player;

public void Update () {
}
}
