using System.IO;
using UnityEngine;
using Xunit;

// the scripts keep static state, as in Unity: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class HighScoreTests
{
	private static cannonController Play (string name, string prefs)
	{
		PlayerPrefs.path = prefs;
		MainMenuController.playerName = name;
		cannonController cannon = new cannonController { materials = new Material[0] };
		Application.loader = level => new[] {
			new GameObject ("MainCamera", new Camera ()),
			new GameObject ("SubBody", new Renderer ()),
			new GameObject ("Submarine", cannon)
		};
		Application.LoadLevel (2);
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
		return cannon;
	}

	[Fact]
	public void FirstSaveMakesTheTableWithThePlayerFirst ()
	{
		string prefs = Path.GetTempFileName ();
		File.Delete (prefs);
		cannonController cannon = Play ("Alice", prefs);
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
		cannonController cannon = Play ("Alice", prefs);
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
