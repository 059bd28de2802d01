/*
 * Places a joystick graphic by zeroing the transform, setting its GUITexture inset from screen
 * fractions, and drawing guiJoy every OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class TxturePostionJoy : MonoBehaviour {

public Texture guiJoy;

public void Awake () {

transform.position = Vector3.zero ;

transform.localScale = Vector3.zero ;


guiTexture.pixelInset = new Rect(Screen.width * 0.07200f,Screen.height *  0.09000f,Screen.height * 0.10000f,Screen.height * 0.10000f);


}

public void OnGUI() {
	// Width and height both scale by Screen.height, so the texture stays square on any aspect
	// ratio.
	GUI.DrawTexture(new Rect(Screen.width * 0.07000f, Screen.height * 0.82000f, Screen.height * 0.10000f, Screen.height *0.10000f), guiJoy);
}
}
