/*
 * On start, stores "soff" under the "s" key in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class stogle : MonoBehaviour
{
public void Start () {

PlayerPrefs.SetString("s","soff");

}

public void Update () {
}

}
