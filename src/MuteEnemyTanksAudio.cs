using UnityEngine;

[System.Serializable]
public class MuteEnemyTanksAudio : MonoBehaviour {

	// Use this for initialization
	public void Start () {
        if (!MenuScript.isQuit)	audio.volume = 0.08f;
        else if (MenuScript.isQuit) audio.volume = 0;
        
	}
	
	// Update is called once per frame
	public void Update () {
        
        audio.volume = 0.08f;

        // Assigned last each frame, so the volume stays 0 whatever Start set.
        audio.volume = 0;	
	}
}
