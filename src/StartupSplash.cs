/// <summary>
/// Works like the splash screen but with a one-second delay: the texture fills the screen while the
/// Android spinner runs, then scene 1 loads.
/// </summary>
[System.Serializable]
public class StartupSplash : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture splashTexture;
    
    public virtual void Start()
    {
        StartCoroutine(Load());
    }
    
    public virtual void OnGUI()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), splashTexture);
        // Scheduled on each GUI event; the first call to fire, one second after the first draw,
        // loads scene 1.
        Invoke("LoadMenueScene", 1);
    }
    
    public virtual void LoadMenueScene()
    {
        UnityEngine.Application.LoadLevel(1);
    }
    
    public virtual System.Collections.IEnumerator Load()
    {
        UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
        UnityEngine.Handheld.StartActivityIndicator();
        yield return new UnityEngine.WaitForSeconds(0);
    }
}
