/*
 * Shows a name field and two buttons on every GUI pass. The typed name goes into a static field
 * that cannonController reads, and it is also written to PlayerPrefs on every pass. PLAY loads
 * scene 2 and Help loads scene 5.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public static string playerName;
	public GUISkin theme;
	
	private float positionX;
	private float positionY;
	private string topScoreDisplay;
	private string tempHighScores;
	// Use this for initialization
	public virtual  void  Start ()
	{
		playerName = "Enter name...";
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
		
		GUI.Label ( new Rect (positionX - 75 , positionY - 50 , 150, 25), "Enter Your Name");

		// The 40 caps the name length. The placeholder set in Start stays as the name if the
		// player never edits it.
		playerName = GUI.TextField (new Rect (positionX - 75 , positionY - 30, 200, 35), playerName, 40);
		PlayerPrefs.SetString ("PlayerName", playerName);
		
		if (GUI.Button (new Rect (positionX - 50, positionY + 50, 100, 50), "PLAY")) {
			Application.LoadLevel (2);
		}
		
		if (GUI.Button (new Rect (positionX - 50, positionY + 100, 100, 50), "Help")) {
			Application.LoadLevel (5);
		}
	}
		
}
