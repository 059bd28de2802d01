/// <summary>
/// Routes a UI button click to an action chosen by the clicked object's own name. Actions include
/// flipping static flags read by MenuControl and GameControllerScript, quitting, reloading scenes
/// and opening a store page. Names are compared exactly, so a name that matches no branch does
/// nothing.
/// </summary>
[System.Serializable]
public class Buttonclick : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// The if blocks are independent, but an object has only one name, so at most one branch runs;
    /// scene 0 is loaded as the menu scene.
    /// </summary>
    public virtual void OnClick()
    {
        string name = gameObject.name;
        if (name == "soundonm")
        {
            MenuControl.GameSound = false;
        }
        if (name == "soundoffm")
        {
            MenuControl.GameSound = true;
        }
        if (name == "no")
        {
            MenuControl.QuitGame = false;
        }
        if (name == "yes")
        {
            UnityEngine.Application.Quit();
        }
        if (name == "back")
        {
            MenuControl.LevelMenu = false;
        }
        if (name == "menumf")
        {
            // LevelMenu is static and survives the load, so MenuControl in scene 0 opens with the
            // level dialog showing.
            StartCoroutine(Load());
            MenuControl.LevelMenu = true;
            UnityEngine.Application.LoadLevel(0);
        }
        if (name == "retrymf")
        {
            StartCoroutine(Load());
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
        }
        if (name == "menu")
        {
            MenuControl.LevelMenu = true;
            UnityEngine.Application.LoadLevel(0);
        }
        if (name == "restart")
        {
            StartCoroutine(Load());
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
        }
        if (name == "more")
        {
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Expo+Apps");
        }
        if (name == "resume")
        {
            GameControllerScript.isPause = false;
        }
        if (name == "pbtn")
        {
            GameControllerScript.isPause = true;
        }
    }
    
    /// <summary>
    /// Sets the large Android spinner style and starts it; the zero-second wait makes the coroutine
    /// yield once.
    /// </summary>
    public virtual System.Collections.IEnumerator Load()
    {
        UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
        UnityEngine.Handheld.StartActivityIndicator();
        yield return new UnityEngine.WaitForSeconds(0);
    }
}
