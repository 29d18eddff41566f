/*
 * Patrols a ship left and right, with the move flag holding the current direction. The screen
 * edges are read once in Start, and the turn points depend on the loaded scene index, so in scenes
 * other than 2, 3 and 4 the ship stays still.
 */
using UnityEngine;

public class shipController : MonoBehaviour
{
	public int shipSpeed;
	public bool move;
	private float leftmargin;
	private float rightmargin;
	public int level;

	// Use this for initialization
	public virtual  void  Start ()
	{
		level = Application.loadedLevel;

		leftmargin = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		rightmargin = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
		move = true;


	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		float distance = shipSpeed * Time.deltaTime;

		float positionX = transform.position.x;
		

		
		if (move) {
			if(level == 2){ //level 2

				// On the frame the limit is passed, the flag flips and the ship steps back once,
				// so it reverses without sticking past the edge.
				if (!(positionX > rightmargin - 2.5f)) {
					transform.Translate (Vector3.right * distance);	
				} else {			
					move = false;
					transform.Translate (Vector3.left * distance);
				}
			} else if(level == 3) { //level 3
				
				// With the right edge at 20, the turn point is -4 in scene 3 and -9 in scene 4.
				if (!(positionX > (rightmargin/2) - 14)) {
					transform.Translate (Vector3.right * distance);	
				} else {			
					move = false;
					transform.Translate (Vector3.left * distance);
				}
			} else if(level == 4) { //level 4
				
				if (!(positionX > (rightmargin/2) - 19)) {
					transform.Translate (Vector3.right * distance);	
				} else {			
					move = false;
					transform.Translate (Vector3.left * distance);
				}
			}	
			
		} else {
				
				if(level == 2){ //level 2

					if (!(positionX < leftmargin + 2.5f)) {
						transform.Translate (Vector3.left * distance);
					} else {
						move = true;		
						transform.Translate (Vector3.right * distance);
					}	
				} else if(level == 3) { //level 3
					
					
					// With the left edge at -20, the ship turns back at -37.5.
					if (!(positionX < (leftmargin*2) + 2.5f)) {
						transform.Translate (Vector3.left * distance);
					} else {
						move = true;		
						transform.Translate (Vector3.right * distance);
					}	
				} else if(level == 4) { //level 4
					
				
					if (!(positionX < (leftmargin*2) + 2.5f)) {
						transform.Translate (Vector3.left * distance);
					} else {
						move = true;		
						transform.Translate (Vector3.right * distance);
					}	
				}
			}

	}	
}
