/*
 * Plays the example's own scenes through the Game helper and checks them frame by frame. Each test
 * loads a level and feeds it typed text, clicks and held keys. It then asserts on the loaded
 * level, the objects found by tag, the static fields of the scripts and the strings left in
 * GUI.drawn. Score and lives are static fields of cannonController, so tests set them directly
 * before acting. Ships are removed wherever their random fire would disturb an assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Gives the first drawn string with this start, or null when none matches, so a test can check
	/// that text is absent.
	/// </summary>
	private static string Drawn (string start)
	{
		return GUI.drawn.FirstOrDefault (d => d.StartsWith (start));
	}

	[Fact]
	public void MainMenuKeepsTheNameAndOpensTheLevelOrHelp ()
	{
		// The typed name is read in the next frame, so one frame runs before it is checked in both
		// the static field and PlayerPrefs.
		Game.Load (0);
		GUI.typed = "Alice";
		Game.Run (1);
		Assert.Equal ("Alice", MainMenuController.playerName);
		Assert.Equal ("Alice", PlayerPrefs.GetString ("PlayerName"));
		Game.Click ("PLAY");
		Assert.Equal (2, Application.loadedLevel);
		// PLAY has moved on to level 2, so the menu is loaded afresh before Help is tried.
		Game.Load (0);
		Game.Click ("Help");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void HelpGoesBackToTheMainMenu ()
	{
		Game.Load (5);
		Game.Click ("Main Menu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void EscapeSavesTheScoreAndHighScoresShowIt ()
	{
		// The lists are cleared first, so the saved scores start from five empty entries.
		Game.ForgetScores ();
		Game.Load (1);
		Assert.Contains ("Top 5 Scores", GUI.drawn);
		MainMenuController.playerName = "Bob";
		Game.Load (2);
		cannonController.score = 3;
		// After two frames of Escape, level 1 holds the score 3 first, padded to five entries with
		// 0 and Empty.
		Game.Run (2, KeyCode.Escape);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("3*0*0*0*0", PlayerPrefs.GetString ("TopScores"));
		Assert.Equal ("Bob*Empty*Empty*Empty*Empty", PlayerPrefs.GetString ("TopPlayers"));
		Assert.Contains ("Top 5 Scores", GUI.drawn);
		// The high-score screen draws one line per entry, as name : score, each line ending in a
		// newline.
		Assert.Contains ("Bob : 3\nEmpty : 0\nEmpty : 0\nEmpty : 0\nEmpty : 0\n", GUI.drawn);
		Game.Click ("Main Menu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ArrowsMoveTheSubmarineUpToTwoUnitsFromTheEdges ()
	{
		Game.Load (2);
		Game.RemoveShips ();
		Renderer body = Game.Tagged ("SubBody") [0].renderer;
		Assert.Equal ("Sub2", body.material.name);
		// Ten frames of 0.16 units take the submarine to 1.6, and moving right shows Sub1.
		Game.Run (10, KeyCode.RightArrow);
		Assert.Equal (1.6f, Game.Submarine.transform.position.x, 2);
		Assert.Equal ("Sub1", body.material.name);
		Game.Run (200, KeyCode.RightArrow);
		// The view's half-width is 800/600 × 10 ≈ 13.33, so the submarine stops at about 11.33,
		// two units short of the edge.
		Assert.Equal (800 / 600f * 10 - 2, Game.Submarine.transform.position.x, 2);
		Assert.Equal ("Sub4", body.material.name);
		Game.Run (400, KeyCode.LeftArrow);
		Assert.Equal (-800 / 600f * 10 + 2, Game.Submarine.transform.position.x, 2);
		Assert.Equal ("Sub3", body.material.name);
	}

	[Fact]
	public void HoldingSpaceChargesALongerRisingShot ()
	{
		Game.Load (2);
		Game.RemoveShips ();
		// Twenty frames of Space charge the force to 0.4, and the ball is launched on the frame
		// after the key is let go.
		Game.Run (20, KeyCode.Space);
		Assert.Equal ("Force: 0.4", Drawn ("Force: ").Substring (0, 10));
		Game.Run (1);
		GameObject weak = Game.Tagged ("Cannonball").Single ();
		float weakSpeed = weak.GetComponent<Rigidbody> ().velocity.y;
		Game.Run (60, KeyCode.Space);
		Game.Run (1);
		Rigidbody strong = Game.Tagged ("Cannonball").Single (b => b != weak).GetComponent<Rigidbody> ();
		Assert.True (weakSpeed > 0);
		// Sixty more frames of charge must add over 5 to the upward speed, and ten frames later
		// the ball is more than two units above the submarine.
		Assert.True (strong.velocity.y > weakSpeed + 5);
		Game.Run (10);
		Assert.True (strong.transform.position.y > Game.Submarine.transform.position.y + 2);
	}

	[Fact]
	public void CannonballHitsABarrelForOneAndAShipForFive ()
	{
		Game.Load (2);
		Rigidbody cannonball = Game.Cannonball;
		GameObject barrel = Game.Tagged ("Barrel") [0], ship = Game.Tagged ("Ship") [0];
		// A cannonball spawned on the barrel collides within one frame: both are gone, the score
		// rises by 1 and a bomb appears at the barrel's x.
		GameObject hit = Game.Spawn (cannonball, barrel.transform.position.x, barrel.transform.position.y);
		Game.Run (1);
		Assert.DoesNotContain (barrel, Game.Tagged ("Barrel"));
		Assert.DoesNotContain (hit, Game.Tagged ("Cannonball"));
		Assert.Equal (1, cannonController.score);
		Assert.Equal (barrel.transform.position.x, Game.Tagged ("Bomb").Single ().transform.position.x, 1);
		// A hit on a ship adds five, taking the score from 1 to 6.
		Game.Spawn (cannonball, ship.transform.position.x, ship.transform.position.y);
		Game.Run (1);
		Assert.DoesNotContain (ship, Game.Tagged ("Ship"));
		Assert.Equal (6, cannonController.score);
	}

	[Fact]
	public void BarrelsAppearOnScreenAndDriftAndWhatLeavesTheViewGoes ()
	{
		Game.Load (2);
		Rigidbody laser = Game.Tagged ("Ship") [0].GetComponent<shipShootController> ().laser;
		Game.RemoveShips ();
		GameObject barrel = Game.Tagged ("Barrel").Single ();
		barrel.GetComponent<barrelController> ().asteroidSpeed = 2;
		// With asteroidSpeed at 2, ten frames must move the barrel from where it started.
		Vector3 before = barrel.transform.position;
		Game.Run (10);
		Assert.NotEqual (before, barrel.transform.position);

		GameObject[] leaving = { barrel, Game.Spawn (Game.Cannonball, 0, 0), Game.Spawn (laser, 0, 0), Game.Spawn (Game.Bomb, 0, 0) };
		// One frame lets each spawned object start. Each is then moved to x = 20, outside the
		// ±13.33 view, at heights 0, 4, 8 and 12, and one more frame must remove all four.
		Game.Run (1);
		for (int i = 0; i < leaving.Length; i++)
			leaving [i].transform.position = new Vector3 (20, 4 * i, 0);
		Game.Run (1);
		Assert.Empty (leaving.Intersect (PlayerLoop.scene));

		HashSet<GameObject> appeared = new HashSet<GameObject> ();
		// Each barrel is checked only the first time it is seen. Over 200 frames exactly two new
		// ones appear inside the view, since the first barrel was removed above.
		for (int i = 0; i < 200; i++) {
			Game.Run (1);
			foreach (GameObject b in Game.Tagged ("Barrel").Where (appeared.Add))
				Assert.InRange (b.transform.position.x, -13.4f, 13.4f);
		}
		Assert.Equal (2, appeared.Count);
	}

	[Fact]
	public void ShipsPatrolInARowAndFireAboutOnceASecond ()
	{
		Game.Load (2);
		GameObject[] ships = Game.Tagged ("Ship");
		// Five ships start two units apart from the left edge, at x ≈ -13.33 and y = 7.
		float left = -800 / 600f * 10;
		Assert.Equal (new[] { left, left + 2, left + 4, left + 6, left + 8 }, ships.Select (s => s.transform.position.x));
		Assert.All (ships, s => Assert.Equal (7, s.transform.position.y));
		Game.Run (150);
		// After 150 frames, exactly ten objects tagged Laser are expected.
		Assert.Equal (10, Game.Tagged ("Laser").Length);
		Transform last = ships [4].transform;
		float furthest = 0;
		for (int i = 0; i < 300; i++) {
			Game.Run (1);
			furthest = Math.Max (furthest, last.position.x);
		}
		// The last ship must get to within a unit of 2.5 short of the right edge, about 10.83, and
		// must have turned back more than a unit by the end.
		Assert.Equal (-left - 2.5f, furthest, 0);
		Assert.True (last.position.x < furthest - 1);
	}

	[Fact]
	public void LasersAndBombsCostLivesUntilTheGameIsOver ()
	{
		Game.ForgetScores ();
		Game.Load (2);
		Rigidbody laser = Game.Tagged ("Ship") [0].GetComponent<shipShootController> ().laser;
		Game.RemoveShips ();
		// A laser spawned at y = -6 reaches the submarine within 30 frames, taking lives from
		// three to two, and it is removed.
		Game.Spawn (laser, 0, -6);
		Game.Run (30);
		Assert.Equal (2, cannonController.lives);
		Assert.Empty (Game.Tagged ("Laser"));
		Game.Spawn (Game.Bomb, 0, -6);
		Game.Run (30);
		Assert.Equal (1, cannonController.lives);
		Assert.Null (Drawn ("GAME OVER"));
		Game.Spawn (laser, 0, -6);
		Game.Run (30);
		Assert.True (cannonController.gameOver);
		Assert.NotNull (Drawn ("GAME OVER"));
		// Once the game is over, arrows and Space do nothing: the submarine stays at x 0 and no
		// cannonball is fired.
		Game.Run (30, KeyCode.RightArrow, KeyCode.Space);
		Game.Run (1);
		Assert.Equal (0, Game.Submarine.transform.position.x);
		Assert.Empty (Game.Tagged ("Cannonball"));
		cannonController.score = 2;
		// The Menu button saves the score, here 2, before it opens the high scores.
		Game.Click ("Menu");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("2*0*0*0*0", PlayerPrefs.GetString ("TopScores"));
	}

	[Fact]
	public void EachLevelLastsAMinuteKeepingScoreAndLives ()
	{
		Game.Load (2);
		cannonController.score = 4;
		cannonController.lives = 2;
		foreach (int level in new[] { 3, 4 }) {
			Game.RemoveShips ();
			// A level lasts 3000 frames, a minute at 0.02 s each. It has not changed at 2980
			// frames, has moved on 30 frames later, and keeps the score and lives set on level 2.
			Game.Run (2980);
			Assert.Equal (level - 1, Application.loadedLevel);
			Game.Run (30);
			Assert.Equal (level, Application.loadedLevel);
			Assert.Equal (4, cannonController.score);
			Assert.Equal (2, cannonController.lives);
		}
		Game.RemoveShips ();
		// The last level ends on the high-score screen, with its score saved.
		Game.Run (3010);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("4*0*0*0*0", PlayerPrefs.GetString ("TopScores"));
	}

	[Fact]
	public void HudShowsTimerScoreHeartsAndName ()
	{
		MainMenuController.playerName = "Alice";
		Game.Load (2);
		Game.RemoveShips ();
		cannonController.score = 5;
		cannonController.lives = 2;
		Game.Run (100);
		// After 100 frames, which is two seconds, the first four strings are the timer, the score,
		// one heart per life and the player's name.
		Assert.Equal (new[] { "Timer-60(sec): 2", "Score: 5", "Lives: ♥ ♥ ", "Player: Alice" }, GUI.drawn.Take (4));
	}

	[Fact]
	public void PrototypeSpheresFallAndAreCountedAndTheBasketMoves ()
	{
		Game.Load (6);
		// After 28 frames one sphere is near the top, between y 9 and 10. After 500 more frames
		// there are ten spheres, and the timer has gained ten seconds.
		Game.Run (28);
		Transform sphere = Game.Tagged ("sphere").Single ().transform;
		float top = sphere.position.y;
		Assert.InRange (top, 9, 10);
		Assert.Equal ("Number of spheres:1", Drawn ("Number"));
		float time = float.Parse (Drawn ("Time in seconds: ").Substring (17));
		Game.Run (500);
		Assert.True (sphere.position.y < top - 5);
		Assert.Equal (10, Game.Tagged ("sphere").Length);
		Assert.Equal ("Number of spheres:10", Drawn ("Number"));
		Assert.Equal (time + 10, float.Parse (Drawn ("Time in seconds: ").Substring (17)), 1);
		Transform basket = Game.Tagged ("Basket") [0].transform;
		// Ten frames to the right at moveSpeed 10 move the basket to x = 2.
		Game.Run (10, KeyCode.RightArrow);
		Assert.Equal (2, basket.position.x, 2);
	}

	[Fact]
	public void FloorReportsWhereACannonballHitsIt ()
	{
		Game.Load (2);
		Game.RemoveShips ();
		StringWriter output = new StringWriter ();
		// Console output is captured while a cannonball lands on the floor, then restored. The
		// floor writes its hit line with the x and removes the ball.
		Console.SetOut (output);
		GameObject ball = Game.Spawn (Game.Cannonball, 3, -9.2f);
		Game.Run (1);
		Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Equal ("Hit Floor\nX pos: 3\n", output.ToString ());
		Assert.DoesNotContain (ball, PlayerLoop.scene);
	}
}
