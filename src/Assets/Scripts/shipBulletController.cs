/*
 * Moves a projectile down each frame. When it touches an object tagged Submarine it takes one life
 * through cannonController and destroys itself, and it is also destroyed when it leaves the
 * screen.
 */
using UnityEngine;

public class shipBulletController : MonoBehaviour
{

	public int bulletSpeed;
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		float distance = bulletSpeed * Time.deltaTime;
		
		transform.Translate (Vector3.down * distance);
	}
	
	public virtual  void  OnBecameInvisible ()
	{
		Destroy (this.gameObject);
	}
	
		public virtual  void  OnTriggerEnter ( Collider otherObject)
	{

		
		if (otherObject.gameObject.tag == "Submarine") {

			// decrementLives sets the shared game-over flag once lives reach zero.
			cannonController.decrementLives ();
			if (cannonController.lives == 0) {
				Destroy (this.gameObject);
			}
			
			Destroy (this.gameObject);
		}
	}
}
