/*
 * Shows a Main Menu button and lists cannonController's static top players and scores as "name :
 * score" lines, rebuilt on every GUI pass.
 */
using UnityEngine;

public class HighScores : MonoBehaviour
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
		
		if (GUI.Button (new Rect (positionX - 75, positionY - 150, 100, 30), "Main Menu")) {
			Application.LoadLevel (0);
		}	
		
		
		
		GUI.Label (new Rect (positionX - 65, positionY - 100, 100, 50), "Top 5 Scores");
		
		// The lists hold whatever cannonController last loaded or saved. If nothing has filled
		// them, their count is zero and the label is blank. The player list must have at least as
		// many entries as the score list.
		string scoresText = string.Empty;
		for (int i=0; i<cannonController.topScoresList.Count; i++) {
			scoresText = scoresText + (cannonController.topPlayersList [i]) + " : " + (cannonController.topScoresList [i]) + "\n";	
		}
		
		GUI.Label (new Rect (positionX - 65, positionY - 80, 200, 100), scoresText);
		
	}

}
