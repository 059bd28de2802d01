/*
 * Holds references to a pair of sound on and off button objects.
 */
using UnityEngine;

[System.Serializable]
public class soundbtnmenu : MonoBehaviour
{
public GameObject gamesoundonbtn;
public GameObject gamesoundoffbtn;

public void Start () {

}

public void Update () {
		

}
}
