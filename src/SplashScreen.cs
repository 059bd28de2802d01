/// <summary>
/// Shows a full-screen splash texture, starts the Android spinner, and switches to scene 1 five
/// seconds after the GUI first draws.
/// </summary>
[System.Serializable]
public class SplashScreen : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture splashTexture;
    
    public virtual void Start()
    {
        StartCoroutine(Load());
    }
    
    public virtual void OnGUI()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), splashTexture);
        // Invoke runs again on every OnGUI event, and each call schedules its own load five
        // seconds later.
        Invoke("LoadMenueScene", 5);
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
