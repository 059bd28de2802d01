/// <summary>
/// Stops this object's AudioSource on every frame in which GameControllerScript.isPause is true.
/// </summary>
[System.Serializable]
public class sound : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (GameControllerScript.isPause)
        {
            audio.Stop();
        }
    }
}
