using UnityEngine;

public class shipShootController : MonoBehaviour
{
	public Rigidbody laser;
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		// Only one shot is pending at a time. A new one is queued only after the previous invoke
		// has run.
		if (!IsInvoking ("shoot")) {
			//Set the waiting period before the ship shoots
			float delay = Random.Range (1, 2);
			Invoke ("shoot", delay);

		}
		
	}
	
	/// <summary>
	/// Invoked by name from Update, so the method name must stay "shoot".
	/// </summary>
	public virtual  void  shoot ()
	{
		//Instantiate a new laser and give it the location of the Ship
		Rigidbody laserClone;
		laserClone = Instantiate (laser, transform.position, transform.rotation) as Rigidbody;

		//adjust the location of the laser so it is spawned below the Ship
		float tempY = laserClone.transform.position.y -0.25f;

		Vector3 tempPos1 = laserClone.transform.position;
		tempPos1.y = tempY;
		
		laserClone.transform.position = tempPos1;


		//adjust the x position of the laser
		float tempX = laserClone.transform.position.x + 0;
		
		Vector3 tempPos = laserClone.transform.position;
		tempPos.x = tempX;
		laserClone.transform.position = tempPos;
		
	}
}
