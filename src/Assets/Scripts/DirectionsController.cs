/*
 * Draws one themed Main Menu button on every GUI pass, placed relative to where the world origin
 * lands on screen, and loads scene 0 when it is clicked.
 */
using UnityEngine;

public class DirectionsController : MonoBehaviour
{
	public GUISkin theme;
	
	private float positionX;
	private float positionY;
	// Use this for initialization
	public virtual  void  Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
	
	}
	public virtual  void  OnGUI ()
	{
		GUI.skin = theme;
		positionX = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
		positionY = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y;

		if (GUI.Button (new Rect (positionX - 50, positionY + 150, 100, 50), "Main Menu")) {
			Application.LoadLevel (0);
		}		
		
	
	}
}
