using System.IO;
using UnityEngine;
using Xunit;

public class HighScoreTests
{
	private static cannonController Play (string prefs)
	{
		MainMenuController.playerName = "Alice";
		Game.Load (2);
		PlayerPrefs.path = prefs;
		return Game.Submarine.GetComponent<cannonController> ();
	}

	[Fact]
	public void FirstSaveMakesTheTableWithThePlayerFirst ()
	{
		cannonController cannon = Play (Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ()));
		cannonController.score = 7;
		cannon.SaveScores ();
		Assert.Equal ("7*0*0*0*0", PlayerPrefs.GetString ("TopScores"));
		Assert.Equal ("Alice*Empty*Empty*Empty*Empty", PlayerPrefs.GetString ("TopPlayers"));
	}

	[Fact]
	public void ScoreAboveTheFifthTakesItsPlaceSortedAndLoadsBack ()
	{
		string prefs = Path.GetTempFileName ();
		File.WriteAllLines (prefs, new[] { "TopScores\t9*8*6*4*2", "TopPlayers\tA*B*C*D*E" });
		cannonController cannon = Play (prefs);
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
