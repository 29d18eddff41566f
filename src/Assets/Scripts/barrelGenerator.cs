using UnityEngine;

/// <summary>
/// Spawns asteroid copies on a timer at random points between 200 pixels above the screen bottom
/// and the screen middle, across the full width.
/// </summary>
public class barrelGenerator : MonoBehaviour
{
	public static int count;

	public float delay;
	public Rigidbody asteroid;

	private float topborder;
	private float bottomborder;
	private float leftborder;
	private float rightborder;
	
	public int maxSphere;
	public int numberOfSpheres;
	
	public virtual  void  generateAsteroid ()
	{
		// Borders are recomputed on each spawn, so they follow camera or screen size changes.
		topborder = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height / 2, 0)).y;
		bottomborder = Camera.main.ScreenToWorldPoint (new Vector3 (0, 200, 0)).y;
		leftborder = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		rightborder = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;

		//Boundaries for the asteroid To be Generated

		//Only spawn more asteroids if it doesn't exceed the maximum
		if (numberOfSpheres < maxSphere) {
			Rigidbody sphereclone;		
			sphereclone = Instantiate (asteroid, transform.position, transform.rotation) as Rigidbody;
			
			//place asteroid randomly on the X-axis
			float tempX = Random.Range (leftborder, rightborder);
			
			Vector3 tempPos = sphereclone.gameObject.transform.position;
			tempPos.x = tempX;

			
			sphereclone.gameObject.transform.position = tempPos;
			

			//place asteroid randomly on Y-axis
			float tempY = Random.Range (bottomborder, topborder);
			
			Vector3 tempPos1 = sphereclone.gameObject.transform.position;
			tempPos1.y = tempY;
			
			sphereclone.gameObject.transform.position = tempPos1;
		}
	}
	// Use this for initialization
	public virtual  void  Start ()
	{
			// Spawns at once and then every delay seconds. The method is invoked by name, so
			// renaming it stops spawning.
			InvokeRepeating ("generateAsteroid", 0, delay);
		
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		
	}
}
