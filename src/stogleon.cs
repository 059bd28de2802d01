/*
 * On start, stores "son" under the "s" key in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class stogleon : MonoBehaviour
{
public void Start () {

PlayerPrefs.SetString("s","son");

}

public void Update () {
}

}
