using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour
{
public void Start () {

}

public void Update () {
	// Spins 1000 degrees per second, stopping while paused or once playerHealth is zero or below.
	if(GameControllerScript.isPause==false && GameControllerScript.playerHealth>0){
	transform.Rotate(0,1000 * Time.deltaTime,0);}
}
}
