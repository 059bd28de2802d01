/*
 * Turns the object named "TankTurret" from the touch joystick, or from the Horizontal axis in the
 * Windows editor, and burns a static fuel supply. When fuel runs out, a five-second countdown ends
 * with "Player Tank" replaced by a short-lived explosion and the controls shut down. Pause, game
 * over and player destruction come from static flags held elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class fpsturret : MonoBehaviour
{

public static Vector3 tankPosition;
public Joystick moveTouchPad;
public Joystick rotateTouchPad;
public GameObject smokeL;
public GameObject smokeR;
public GameObject explosion;
public float rotateSpeed = 45.0f;
public float speed = 5.0f;
public static float fuel = 100.0f;
private int gameOverTime = 0;
public static bool isFuelStart = false;
private

bool isFuelEnd = false;


public float moveSpeed = 5.0f;

// The turn speed.
public float turnSpeed = 0.00000000000000000000000000000001f;

public void Start (){
    smokeL.particleEmitter.emit = false;
    smokeR.particleEmitter.emit = false;
    fuel = 100;
}
public void  OnEndGame  (){
	
		moveTouchPad.Disable();
	if (rotateTouchPad)
		rotateTouchPad.Disable();
	 enabled  = false;
}
public void Update (){

  
tankPosition = transform.position;
// While paused, destroyed or game over, Update stops here; outside pause it also disables the
// joysticks and this component.
if((GameControllerScript.isPause== true) || (EnemyBulletCollision.isPlayerDestroyed== true)|| (GameControllerScript.gameOver==true))
{
if(GameControllerScript.isPause==false)
	OnEndGame();
return; 
}
if(GameControllerScript.isPause==false && fuel>0)
{
   if(Application.platform != RuntimePlatform.WindowsEditor)
	{
	
	isFuelStart=true;
	float move = moveSpeed * moveTouchPad.position.y * Time.deltaTime;
	
		// Fuel burns 0.01 per frame of nonzero vertical stick input, so a full tank drops below 2
		// after roughly 9,800 such frames.
		if(move !=0)
			 fuel-=0.01f;			

	float turn = turnSpeed * moveTouchPad.position.x * Time.deltaTime;
	GameObject.Find("TankTurret").transform.Rotate(0, turn*0.3f, 0);
	
	}
	else
	{
	isFuelStart=true;

	float turn = turnSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
	GameObject.Find("TankTurret").transform.Rotate(0, turn*0.3f, 0);

	}
}
if(fuel<2 && isFuelEnd==false)
   {
   // Truncated to whole seconds: at Time.time 12.7 the deadline becomes 17.
   gameOverTime =(int)(Time.time+5);
   isFuelEnd = true;
   }
if(fuel<=0 && Time.time > gameOverTime && EnemyBulletCollision.isPlayerDestroyed ==false)
   {
   
Vector3 blastpos = GameObject.Find("Player Tank").transform.position;
   Destroy(GameObject.Find("Player Tank"));
		GameObject blast = (GameObject)Instantiate(explosion,blastpos,Quaternion.Euler(0, 0, 0));
		Destroy(blast.gameObject,2);
		EnemyBulletCollision.isPlayerDestroyed=true;
		OnEndGame();
  }
}
}
