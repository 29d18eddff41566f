using UnityEngine;

/// <summary>
/// Player submarine. It moves and is clamped to the screen, and it owns the static score, lives and
/// game-over state used by other scripts. It also keeps the top five scores in PlayerPrefs.
/// </summary>
public class cannonController : MonoBehaviour
{
	
	public int moveSpeed;
	private float leftmargin;
	private float rightmargin;
	
	public Rigidbody cannonball;

	//score and other variables
	public static int lives;
	public GUISkin theme;
	private string playerName;
	
	public static int score;
	private string livesGUI;
	public static bool gameOver;
	
	//tracking scores and players
	private int topScoresLimit;
	
	/// <summary>
	/// Parallel lists: index i of the player list names the score at index i, and BubbleSort swaps
	/// both together.
	/// </summary>
	public static UnityScript.Lang.Array topScoresList = new UnityScript.Lang.Array ();

	public static UnityScript.Lang.Array topPlayersList = new UnityScript.Lang.Array ();
	
	private object tempTopScores;
	private object tempTopPlayers;
	
	private string tempHighScores;
	private bool displayHighScores;
	
	/// <summary>
	/// Splits entries in the saved strings. A player name containing this character becomes two
	/// entries on load.
	/// </summary>
	private string delimeter;
	
	//gameDuration
	public int gameDuration;
	public int level;
	private int escapeKeyPresses;

	//changing the tank material (new way)
	public GameObject cube;
	public Material[] materials;


	public virtual  void  Start ()
	{
		//Player name
		playerName = MainMenuController.playerName;



		//material
		cube = GameObject.FindGameObjectWithTag ("SubBody");
		

		// Sub2 is picked by name here, but the arrow keys below pick materials by index.
		foreach(Material material in materials){
			if(material.name=="Sub2")
				cube.renderer.material = material;
		}

		// Scene 2 starts a run with score 0 and three lives. Scenes 3 and 4 keep the static values
		// carried over from the previous level.
		level = Application.loadedLevel;

		//scoreboard
		//If the game is level 1, set the score and lives
		if (level == 2) {
			score = 0;
			lives = 3;
			} else {

			lives = lives;
			score = score;
		}
		
		// Cleared on every scene load, so a game over from an earlier run does not block the new
		// level.
		gameOver = false;
		
		//Setting the delimeter
		//We are using this to seperate the scores in an array
		//when we are to save it onto PlayerPrefs
		delimeter = "*";
		
		//Setting the maximum amounts of high scores
		//to be saved
		topScoresLimit = 5;
			
		//Setting escape key presses 
		escapeKeyPresses = 0;
		
		
		
	}
	public virtual  void  Update ()
	{	
		
		
		// Escape saves and returns to scene 1 at any time, including after game over, which is
		// what the "PRESS ESC" prompt relies on.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			//Save their scores and leave the game
			gameOver = true;
			SaveScores ();
			Application.LoadLevel (1);

		} 
		
		
		
		
		//Run through the game untill its game over
		checkGameOver ();
		
		if (!gameOver) {
			
			// Seconds since the level loaded, truncated. This is shown as the timer and used for
			// the 60 second level limit.
			gameDuration = (int)Time.timeSinceLevelLoad;
			
			float distance = moveSpeed * Input.GetAxis ("Horizontal") * Time.deltaTime;
			
			transform.Translate (Vector3.right * distance);

			// Index 1 is shown moving left and index 0 moving right, so materials needs at least
			// two entries.
			if(Input.GetKeyDown(KeyCode.LeftArrow)){
				cube.renderer.material = materials[1];
			}else if(Input.GetKeyDown(KeyCode.RightArrow)){
				cube.renderer.material = materials[0];
			}


			

			
			//Finding the 2 vectors on X axis
			leftmargin = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
			rightmargin = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
			
			
			float positionX = transform.position.x;
			

			

			// Holds the submarine 2 world units inside the left edge and switches to Sub3 while it
			// is pressed against that edge.
			if (!(positionX > leftmargin + 2)) {
				foreach (Material material in materials)							
					if (material.name == "Sub3")
					cube.renderer.material = material;
				
				float tempX = leftmargin+2;
				
				Vector3 tempPos = transform.position;
				tempPos.x = tempX;
				transform.position = tempPos;
			}

			
			// Same clamp on the right, 2 units inside the edge, with Sub4.
			if (!(positionX < rightmargin-2)) {
				foreach (Material material in materials)
					if (material.name == "Sub4")
						cube.renderer.material = material;
				float tempX = rightmargin - 2;				
				Vector3 tempPos = transform.position;
				tempPos.x = tempX;				
				transform.position = tempPos;
			}
		
			


			// After 60 seconds, scenes 2, 3 and 4 advance in order. The last one saves scores and
			// returns to scene 1.
			if (gameDuration >= 60) {
				if (level == 2) {
					Application.LoadLevel (3);

				} else if (level == 3) {
					Application.LoadLevel (4);
					
				} else if(level == 4) {
					SaveScores();	
					Application.LoadLevel (1);
				}
				
			}

		}
	}

	
	public virtual  void  OnGUI ()
	{
		
		

		
		
		GUI.skin = theme;

		GUI.color = Color.red;

		
		// Red is set before every label, overriding the skin's text colour.
		GUI.color = Color.red;
		//score
		GUI.Label (new Rect (5, 16, 150, 50), "Timer-60(sec): " + gameDuration);
		
		
		GUI.Label (new Rect (115, 0, 150, 50), "Score: " + score);
		
		
		
		livesGUI = string.Empty;
		// One heart per remaining life. Zero or negative lives show none.
		for (int i=0; i<lives; i++) {
			livesGUI = livesGUI + "♥ ";
		}
		GUI.Label (new Rect (190, 0, 150, 50), "Lives: " + livesGUI);
		
		if (gameOver) {
			
			float tempx = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
			float tempy = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y;
			GUI.Label (new Rect (tempx - 50, tempy - 25, 100, 50), "GAME OVER");
			GUI.Label (new Rect (tempx - 47, tempy -  8, 100, 50), "PRESS ESC");
			if (GUI.Button (new Rect (tempx - 50, tempy  + 50, 100, 50), "Menu")) {			
				SaveScores ();
				Application.LoadLevel (1);
			}
			
			tempHighScores = string.Empty;
			for (int i=0; i<topScoresList.Count; i++) {
				tempHighScores = tempHighScores + (topPlayersList [i]) + " : " + (topScoresList [i]) + "\n";	
			}

		}
		
		GUI.Label (new Rect (115, 16, 150, 50), "Player: " + playerName);
		
	}
	
	/// <summary>
	/// Both setters re-check game over, so the flag flips in the same frame the last life is lost.
	/// </summary>
	public static void setLives ( int lives)
	{
		cannonController.lives = lives;
		checkGameOver ();
	}
	public static void decrementLives ()
	{
		lives--;
		checkGameOver ();
	}
	public static void incrementScore ()
	{
		score++;
	}
	
	public static bool getGameOver ()
	{
		return gameOver;
	
	}
	public static void checkGameOver ()
	{
		// Game over triggers on exactly zero lives.
		if (lives == 0) 
			gameOver = true;
	}
	
	//Load the scores from Player Prefs
	public virtual  bool LoadScores ()
	{
		//We need both present in order to continue
		if (PlayerPrefs.HasKey ("TopScores") && PlayerPrefs.HasKey ("TopPlayers")) {
			
			//Grab the 2 arrays of scores and players

			tempTopScores = PlayerPrefs.GetString ("TopScores");
			tempTopPlayers = PlayerPrefs.GetString ("TopPlayers");

			topScoresList = (UnityScript.Lang.Array)tempTopScores.ToString ().Split ((delimeter [0]));
			topPlayersList = (UnityScript.Lang.Array)tempTopPlayers.ToString ().Split ((delimeter [0]));
			
			//parse int the scores list
			for (int i = 0; i < topScoresLimit; i++) {
				topScoresList [i] = UnityScript.Lang.UnityBuiltins.parseInt (topScoresList [i].ToString ());		
			}
			
			//sort the final array before returning
			BubbleSort ();			
			return true;
			
		} else {
			
			//if this is the first time playing
			//we need to create the default values
			for (int i=0; i<topScoresLimit; i++) {
				// First run: five slots get score 0 and the name "Empty".
				topScoresList [i] = 0;
				topPlayersList [i] = "Empty";
			}
			return false;
		}
	}
	
	//Save Scores
	public virtual  void  SaveScores ()
	{		
		//We want to load the existing scores
		//because we don't want to overwrite
		//the file completely as each game
		//finishes
		if (LoadScores () == true) {
			
			//Compare the current score to the last saved score
			//and re-sort/re-save if true
			if (score > UnityScript.Lang.UnityBuiltins.parseInt (topScoresList [topScoresLimit - 1].ToString ())) {
				
				// The current score replaces the lowest stored entry only if it is strictly
				// higher. The re-sort below moves it into place.
				topScoresList [topScoresLimit - 1] = score;
				topPlayersList [topScoresLimit - 1] = playerName;
				
			}	
			
			
		} else {	
			
			//This is only on the first time  running
			//the game, if we have no existing preferences
			topScoresList [0] = score;
			// With nothing stored, the score takes slot 0 and the remaining default slots stay
			// "Empty".
			topPlayersList [0] = playerName;
					
		}

		//call the bubble sort and save it
		BubbleSort ();
		
		
		//delimit these variables with *
		tempTopScores = string.Empty;
		tempTopPlayers = string.Empty;
		
		// Entries are joined by the delimiter with none after the last, e.g. 40, 25, 0, 0, 0
		// becomes "40*25*0*0*0".
		for (int i=0; i<topScoresLimit; i++) {
			print (i + ") " + topPlayersList [i] + " : " + topScoresList [i]);
			tempTopScores = tempTopScores + topScoresList [i].ToString ();
			tempTopPlayers = tempTopPlayers + topPlayersList [i].ToString ();
			
			//add our delimeter
			if (i != topScoresLimit - 1) {
				tempTopScores = tempTopScores + delimeter;
				tempTopPlayers = tempTopPlayers + delimeter;
			}
		}
		
		
		//save the arrays to Player Prefs as strings
		PlayerPrefs.SetString ("TopScores", tempTopScores.ToString ());
		PlayerPrefs.SetString ("TopPlayers", tempTopPlayers.ToString ());
		// Writes PlayerPrefs to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save ();
		
	}
	
	
	//Load In the Player
	public virtual  void  LoadPlayer ()
	{
		// Falls back to "Unknown" when no name was ever stored.
		playerName = PlayerPrefs.GetString ("PlayerName", "Unknown");
	}
	
	//Bubble Sorting
	public virtual  void  BubbleSort ()
	{
		
		// Sorts descending by parsed score, with len passes over adjacent pairs. Players are
		// swapped in step so names stay with their scores.
		int len = topScoresList.Count;	
		
		for (int i = 0; i < len; i++) {			
			for (int j = 0; j < len -1; j++) {
				
				//Comparison
				if (UnityScript.Lang.UnityBuiltins.parseInt (topScoresList [j].ToString ()) < UnityScript.Lang.UnityBuiltins.parseInt (topScoresList [j+1].ToString ())) {
					
					object temp = topScoresList [j + 1];
					topScoresList [j + 1] = topScoresList [j];										
					topScoresList [j] = temp;
					
					
					object tempPlayer = topPlayersList [j + 1];
					topPlayersList [j + 1] = topPlayersList [j];										
					topPlayersList [j] = tempPlayer;
					
					
				}
			}		
		}
	}

}
