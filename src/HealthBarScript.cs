/*
 * Draws the player's health bar with immediate-mode GUI, skipping it when other scripts' flags
 * report pause, player destruction, game over or an active drone. Start records the foreground
 * texture width, sets health to 100 and places the cash text near the top of the screen. OnGUI
 * then sizes the bar from currentHealth, which it refreshes from GameControllerScript.playerHealth
 * only while the health-fall flag is set.
 */
using UnityEngine;
using System;

[Serializable]
public class HealthBarScript : MonoBehaviour
{
    public Texture2D clockBG;
    public Texture2D HealthBarFill;
    public GUIText cash;
    public Texture2D clockFG;
    public Texture2D clockFGRed;
    public float clockFGMaxWidth;
    public float currentHealth;
    private float SW,SH;
    public Texture tankin, tankin1;

    float startTime;

    int btnHealthX;
    int btnHealthY;
 	int btnHealthWidth;   
	int btnHealthWidthbg;   
    int btnHealthHeight;

    public Texture joystik_direction;
    public HealthBarScript()
  {
      SW = Screen.width; SH = Screen.height;
  }

	public void Start ()
	{
        startTime = 10f;

        clockFGMaxWidth = clockFG.width;
		currentHealth = 100;

        
		 btnHealthWidth =(int)(Screen.width/4.2f); 
		  btnHealthWidthbg =(int)(Screen.height/1.7f); 
		  btnHealthHeight =(int)(btnHealthWidth/4.8f);
		  
		  btnHealthX = (int)(Screen.width*.35f);
        btnHealthY =(int)(Screen.height*.9f);

        cash.pixelOffset = new Vector2(0, Screen.height*.43f);

	}

  public void Update()
  {
		
    
  }

 
  

    public void OnGUI()
  {
      GUI.depth = 2;


      if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver  )
          return;

      float barWidthNow;
      
      // While isHealthFall is false, currentHealth keeps its last value, so the bar stays fixed
      // instead of tracking playerHealth.
      if (!GameControllerScript.isHealthFall)
          barWidthNow = (currentHealth / 100) * (Screen.height / 2.2f);
      else
      {
          currentHealth = GameControllerScript.playerHealth;
          barWidthNow = (currentHealth / 100) * (Screen.height / 2.2f);

      }

      if (!GunScript.isDroneActive)
      {

          GUI.DrawTexture(new Rect((Screen.width * .12f), (Screen.height * .04f), (Screen.height * .6f), ((Screen.height *0.8f) *.14248f)), clockBG);
          GUI.DrawTexture(new Rect((Screen.width * .189f), (Screen.height * .075f), Screen.height / 2.2f, (Screen.height / 2) * .081081f), clockFG);
          // The fill begins barWidthNow to the right and spans the rest of the full width, so it
          // covers the missing share; health 75 on a 1000-pixel-high screen gives full width about
          // 454.5, barWidthNow about 340.9 and fill width about 113.6.
          GUI.DrawTexture(new Rect((Screen.width * .189f) + barWidthNow, Screen.height * .075f, (Screen.height / 2.2f) - barWidthNow, (Screen.height / 2) * .081081f), HealthBarFill);
      }

  }
}
