/*
 * Builds up shot force while space is held and fires a cannonball on release, unless the shared
 * game-over flag is set. The current force is shown on screen.
 */
using UnityEngine;

public class cannonShootingController : MonoBehaviour
{
	public Rigidbody cannonball;
	private float amountOfForce;
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
	
	public virtual  void  OnGUI ()
	{
		
		GUI.color = Color.red;
		GUI.Label (new Rect (5, 0, 200, 80), "Force: " + amountOfForce);
	}
	
	
	
	public virtual  void  Update ()
	{
		Rigidbody cannonBallClone = null;
		
		if (!(cannonController.gameOver)) {
			if (Input.GetKey ("space")) {
			
				amountOfForce += Time.deltaTime;
				
				
			} else if (Input.GetKeyUp ("space")) {
			
				cannonBallClone = Instantiate (cannonball, transform.position, transform.rotation) as Rigidbody;
				// Force grows by 600 per second held, so holding for 0.5 s pushes the ball with
				// 300 along its local up.
				cannonBallClone.AddRelativeForce (Vector3.up * (amountOfForce * 600));
				
			} else {			
				amountOfForce = 0;
			}
		
		}
		
	}
}
