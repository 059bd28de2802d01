/*
 * Public methods set shared static flags for pause and the level menu, load scenes by build index,
 * open inspector-set URLs and start the handheld activity indicator before each scene load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuController : MonoBehaviour {

    public string rateURL;
    public string moreURL;

    public void PlayGame(){
        MenuControl.LevelMenu = true;
    }

    public void LoadLevel1(){

        // StartCoroutine runs Load up to its first yield at once, so the indicator is already
        // started before the scene load call.
        StartCoroutine ("Load");
        Application.LoadLevel(1);
    }
	
	public void GotoMainMenu(){

        StartCoroutine ("Load");
        MenuControl.LevelMenu = true;
        Application.LoadLevel(0);
    }

    public void Retry()
    {
        StartCoroutine("Load");
        // Reloads whichever scene is currently loaded.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void PauseGame(){

        GameControllerScript.isPause = true;
        
    }

    public void ResumeGame(){

        GameControllerScript.isPause = false;
    }

    public void Rate(){

        Application.OpenURL(rateURL);
        
    }

    public void MoreGames(){

		Application.OpenURL(moreURL);
        
    }
    public IEnumerator Load(){

        
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
            Handheld.StartActivityIndicator();
            yield return new WaitForSeconds(0);
        
		
	}
}
