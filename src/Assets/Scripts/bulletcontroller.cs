using UnityEngine;

public class bulletcontroller : MonoBehaviour
{
	public Rigidbody targetBomb;

	//target controller bomb
	// Use this for initialization
	public virtual  void  Start ()
	{

	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
			
	}
	
	/// <summary>
	/// A barrel hit scores 1 and drops a bomb. A ship hit scores 5. The floor only removes the
	/// bullet.
	/// </summary>
	public virtual  void  OnCollisionEnter ( Collision collision)
	{
		if (collision.gameObject.tag == "Barrel") {//hit an Asteroid
			Destroy (this.gameObject);
			Destroy (collision.gameObject);
			cannonController.score++;

			//drop a bomb from where the asteroid was hit
			Rigidbody bombclone;
			// The bomb spawns at the bullet's position, not the barrel's, and is then moved 0.25
			// units lower.
			bombclone = Instantiate (targetBomb, transform.position, transform.rotation) as Rigidbody;

			float tempY = bombclone.transform.position.y - 0.25f;

			Vector3 tempPos1 = bombclone.transform.position;
			tempPos1.y = tempY;

			bombclone.transform.position = tempPos1;

			float tempX = bombclone.transform.position.x + 0;

			Vector3 tempPos = bombclone.transform.position;
			tempPos.x = tempX;
			bombclone.transform.position = tempPos;
				
		} else if (collision.gameObject.tag == "Ship") {//hit the ship
			Destroy (this.gameObject);
			Destroy (collision.gameObject);
			cannonController.score += 5;
		} else if (collision.gameObject.tag == "Floor") {//hit the floor
			Destroy (this.gameObject);
				
		}
	}
	public virtual  void  OnBecameInvisible ()
	{
		// Bullets are removed once no camera can see them.
		Destroy (this.gameObject);
	}
	
	//Destroys the bullet when it goes past the boundaries of the screen
	
}
