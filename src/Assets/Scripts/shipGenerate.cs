using UnityEngine;

/// <summary>
/// Builds one row of enemies as children of this object, starting at the left screen edge.
/// </summary>
public class shipGenerate : MonoBehaviour
{
	//number of columns on the first row
	public int columns;
	//number of rows to genreate
	public int rows;
	
	//boundaries for object spawn
	private float marginLeft;
	private float marginRight;
	private float marginTop;
	private float marginBottom;
	//the object to generate
	public Rigidbody enemy;

	//variables for generating the alien grid
	private float enemyX;
	private float enemyY;
	private float rowWidth;

	//automatically measures the height and width of a game object
	private float enemyHeight;
	private float enemyWidth;

	// Use this for initialization
	public virtual  void  Start ()
	{
		//measure the height and width of the game object
		enemyHeight = enemy.renderer.bounds.size.y;
		enemyWidth = enemy.renderer.bounds.size.x;
		
		//finds the boundaries of the game
		marginLeft = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		
		//repositions the generator object to the left edge of the screen
		Vector3 tempPos = transform.position;
		// The generator itself snaps to the left screen edge.
		tempPos.x = marginLeft;
		transform.position = tempPos;

		//spawn objects within the boundaries
		//works out the x-axis position for each object
		//it adds the full width of the game object to the current position
		//only adds it from the second object because we dont want to move the fist one over
		enemyY = marginTop - enemyHeight / 2;
		enemyX = marginLeft;

			//For all the columns that need to be created, instantiate the new enemy
			for (int i = 0; i < columns; i++) {
				//space the enemies a bit further apart
				if (i > 0)
					enemyX += enemyWidth;
					
				Rigidbody clone;

				
				// Y and z are fixed at 7 and 5. Only x comes from the layout.
				clone = Instantiate (enemy, new Vector3 (enemyX, 7, 5), Quaternion.identity) as Rigidbody;
				// Parenting makes the row move and be destroyed along with the generator.
				clone.transform.parent = gameObject.transform;
			}

	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		
	}
}
