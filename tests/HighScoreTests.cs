/*
 * Checks how cannonController merges one score into five saved ones, using a prefs file written by
 * hand. Scores and names are joined by *. A score below all five changes nothing, while a higher
 * one goes in at its sorted place and the lowest entry drops out. The lists then load back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HighScoreTests
{
	[Fact]
	public void ScoreAboveTheFifthTakesItsPlaceSortedAndLoadsBack ()
	{
		MainMenuController.playerName = "Alice";
		Game.Load (2);
		cannonController cannon = Game.Submarine.GetComponent<cannonController> ();
		string prefs = Path.GetTempFileName ();
		File.WriteAllLines (prefs, new[] { "TopScores\t9*8*6*4*2", "TopPlayers\tA*B*C*D*E" });
		PlayerPrefs.path = prefs;
		cannonController.score = 1;
		cannon.SaveScores ();
		Assert.Equal ("9*8*6*4*2", PlayerPrefs.GetString ("TopScores"));
		cannonController.score = 5;
		cannon.SaveScores ();
		Assert.Equal ("9*8*6*5*4", PlayerPrefs.GetString ("TopScores"));
		Assert.Equal ("A*B*C*Alice*D", PlayerPrefs.GetString ("TopPlayers"));

		PlayerPrefs.path = prefs;
		cannonController.topScoresList = new UnityScript.Lang.Array ();
		Assert.True (cannon.LoadScores ());
		Assert.Equal (5, cannonController.topScoresList [3]);
		Assert.Equal ("Alice", cannonController.topPlayersList [3]);
	}
}
