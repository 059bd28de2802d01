/// <summary>
/// Drives the main menu each frame from three static flags that other scripts such as Buttonclick
/// also set. The Escape key either toggles the quit dialog or closes the level menu, and the
/// dialogs and sound icons are then shown or hidden to match. Because the flags are static, they
/// keep their values across scene loads.
/// </summary>
[System.Serializable]
public class MenuControl : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject soundoff;
    public UnityEngine.GameObject soundon;
    public UnityEngine.GameObject QuitDilaog;
    public UnityEngine.GameObject PlayDialog;
    public UnityEngine.GameObject LevelDialog;
    public UnityEngine.GameObject MoreDialog;
    
    [System.NonSerialized]
    public static bool QuitGame;
    [System.NonSerialized]
    public static bool LevelMenu;
    [System.NonSerialized]
    public static bool GameSound = true;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Only one of the two Escape branches runs per press, since LevelMenu is tested before
        // either branch changes it.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && !LevelMenu)
        {
            QuitGame = !QuitGame;
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && LevelMenu)
        {
            LevelMenu = false;
        }
        // The level and play dialogs are swapped by moving the hidden one to (10,10,10) rather
        // than by deactivating it.
        if (LevelMenu)
        {
            LevelDialog.transform.position = new UnityEngine.Vector3(0, 0, 0);
            PlayDialog.transform.position = new UnityEngine.Vector3(10, 10, 10);
        }
        else
        {
            PlayDialog.transform.position = new UnityEngine.Vector3(0, 0, 0);
            LevelDialog.transform.position = new UnityEngine.Vector3(10, 10, 10);
        }
        if (QuitGame)
        {
            QuitDilaog.gameObject.SetActive(true);
            PlayDialog.gameObject.SetActive(false);
        }
        else
        {
            PlayDialog.gameObject.SetActive(true);
            QuitDilaog.gameObject.SetActive(false);
        }
        // Volume is 1 only when sound is on and the quit dialog is closed; otherwise it is 0.
        if (GameSound)
        {
            if (!QuitGame)
            {
                UnityEngine.AudioListener.volume = 1;
            }
            else
            {
                UnityEngine.AudioListener.volume = 0;
            }
            soundon.SetActive(true);
            soundoff.SetActive(false);
        }
        else
        {
            UnityEngine.AudioListener.volume = 0;
            soundon.SetActive(false);
            soundoff.SetActive(true);
        }
    }
}
