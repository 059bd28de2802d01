/*
 * Holds a button sound clip; MakeSound currently has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class soundeffectsjava : MonoBehaviour
{
public AudioClip soundbtnc;

public void Start () {

}

public void Update () {

}

public void MakeSound () {

}
}
