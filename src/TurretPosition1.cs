/*
 * Draws an on-screen fire button and the rocket count, and fires the player's shells from this
 * transform. OnGUI does nothing while paused, after the player is destroyed or at game over.
 * Outside the Windows editor, a touch inside rectFire calls ClickRocketButton; in the editor,
 * holding LeftControl does. FireRocket applies the cooldown and ammo checks, spends a rocket, and
 * spawns the muzzle effect and shell.
 */
using UnityEngine;

[System.Serializable]
public class TurretPosition1 : MonoBehaviour {
	public AudioClip Shot;
    public int timer  = 50;
    public int bulletspeed;
    private float nextFireTime = 0;
    public int fireRate = 2;
	public GUIStyle rocketFont;
  
    public Transform bullet;
    public Transform tankCannonParticle;
	
    public GUISkin guiSkin;
    private Texture texFire;
    private Rect rectFire;
	/// <summary>
	/// The screen size is read once when the component is created, so a later resolution change
	/// does not move the button.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height; 
	private bool istexFire = true;
	
	private int btnpauseX;
	private int btnpauseY;
	private int btnpauseWidth;
	private int btnpauseHeight;
	
	private int btnFireSize;
	private int btnPosition;

    public virtual void Start() {
		LoadMyResources();
		// Touch y counts from the bottom, so on a 1920x1080 screen this rect is x 1664, y 108,
		// size 233, near the texture drawn 756 from the top.
		rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		
		btnpauseWidth = Screen.width / 12;
		btnpauseHeight = btnpauseWidth;
		btnpauseX = Screen.width - btnpauseWidth - btnpauseWidth / 2;
		btnpauseY = Screen.height / 2 - btnpauseHeight / 2;
		
		btnFireSize = (int)(Screen.height * 0.18f);
		btnPosition = Screen.width - btnFireSize;
    }

	public virtual void OnGUI () {
		// The font size follows screen height, for example 1080 / 45 = 24.
		guiSkin.customStyles[1].fontSize = Screen.height / 45;
          if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver) {
            return;
        }
		
        if (Application.platform != RuntimePlatform.WindowsEditor) {
            // Each touch overwrites istexFire, so the last touch in the loop decides the pressed
            // look.
            for (var i = 0; i < Input.touchCount; i++) {
                if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0) {
                    istexFire = false;
                    ClickRocketButton();
                }
                else {
                    istexFire = true;
                }
            }
        }
        else {
            if (Input.GetKey(KeyCode.LeftControl))
            ClickRocketButton();
        }
		
		if (Application.platform != RuntimePlatform.WindowsEditor) {
			// The pressed look draws the texture 5 px up and left and slightly larger, then resets
			// for the next OnGUI call.
			if(!istexFire){
			istexFire = true;
			GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);	
			}
			else{
			GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
			}
		}
		GUI.Label(new Rect(SW-SH*0.1f, SH*0.85f, SH*0.1f, SH*0.1f),string.Empty + GameControllerScript.cannonRocket, guiSkin.customStyles[1]);
	}
		
		
	public virtual void ClickRocketButton(){
			istexFire = false;
			if(!GameControllerScript.isPause){
				FireRocket();
			}
			else
				istexFire = true;
		}
	
	public virtual void FireRocket() {
		// The cooldown spaces shots: with fireRate 2, a shot at t = 10 blocks firing until t = 12.
		if (Time.time < nextFireTime || GameControllerScript.cannonRocket <= 0)
			return;
		nextFireTime = Time.time + fireRate;
		GameControllerScript.cannonRocket--;
		AudioSource.PlayClipAtPoint(Shot, transform.position);
		Instantiate(tankCannonParticle, transform.position, transform.rotation);
		// EnemyScript1 knows the player's shells by the prefab's own name.
		Transform shell = (Transform)Instantiate(bullet, transform.position, transform.rotation);
		shell.name = bullet.name;
		// The shell moves at bulletspeed along this transform's forward axis.
		shell.rigidbody.velocity = transform.forward * bulletspeed;
    }

	 public virtual void LoadMyResources(){
    	    texFire = Resources.Load("fire 1", typeof(Texture)) as Texture;
    }
	 public virtual void Main(){}
}
