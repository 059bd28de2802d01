/*
 * Draws tex tinted by ColorMult at half alpha, centred on target's screen position, while this
 * object's first child is named "gb1" and turretraycast.autotex equals 1.
 */
using UnityEngine;

[System.Serializable]
public class TextureOnObjects : MonoBehaviour {
public Texture tex;
public Transform target;
public Color ColorMult = Color.white;

public void OnGUI() {

Vector3 screenPos = default(Vector3);
Rect r = default(Rect);

if(transform.GetChild(0).gameObject.name=="gb1" && turretraycast.autotex==1){
print("in here");
GUI.color = new Color(ColorMult.r, ColorMult.g, ColorMult.b, 0.5f);
screenPos = Camera.main.WorldToScreenPoint(target.position);
      // Screen space has y at the bottom and GUI space at the top, so 100 on a 600-pixel screen
      // becomes 500.
      screenPos.y = Screen.height - screenPos.y;
      r = new Rect(screenPos.x - tex.width/2, screenPos.y - tex.height/2, tex.width, tex.height);
        GUI.DrawTexture(r, tex);

}else {

        GUI.DrawTexture(r, tex);

}

}
}
