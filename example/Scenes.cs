// The host's part of the engine: the game's scenes are not in the project, so this builds each level's objects
// in code with the scripts on them, their fields set as the Inspector would. Art is a blank placeholder.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	private static GameObject Make (string tag, float x, float y, params Component[] parts)
	{
		GameObject g = new GameObject (tag, parts);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	// what is seen has a renderer, whose bounds are its box
	private static Renderer Box (float width, float height)
	{
		return new Renderer { size = new Vector3 (width, height, 1), material = new Material () };
	}

	// 0 main menu, 1 high scores, 2 to 4 the levels, 5 help, 6 the prototype scene
	public static GameObject[] Load (int level)
	{
		GameObject camera = Make ("MainCamera", 0, 0, new Camera { orthographicSize = 10 });
		GUISkin skin = new GUISkin ();
		switch (level) {
		case 0:
			return new[] { camera, Make ("Untagged", 0, 0, new MainMenuController { theme = skin }) };
		case 1:
			return new[] { camera, Make ("Untagged", 0, 0, new HighScores { theme = skin }) };
		case 5:
			return new[] { camera, Make ("Untagged", 0, 0, new DirectionsController { theme = skin }) };
		case 6:
			Rigidbody sphere = new Rigidbody ();
			Make ("sphere", 0, 0, sphere, Box (0.5f, 0.5f));
			return new[] {
				camera,
				Make ("Untagged", 0, 0, new sphereGenerator { sphere = sphere, delay = 0.5f, maxSphere = 10 }, new timingScript ()),
				Make ("Basket", 0, -9, new basketController { moveSpeed = 10 }, Box (2, 1))
			};
		}
		Rigidbody bomb = new Rigidbody { useGravity = false };
		Make ("Bomb", 0, 0, bomb, new targetController { bombSpeed = 3 }, new Collider { isTrigger = true }, Box (0.4f, 0.4f));
		Rigidbody cannonball = new Rigidbody ();
		Make ("Cannonball", 0, 0, cannonball, new bulletcontroller { targetBomb = bomb }, new Collider (), Box (0.5f, 0.5f));
		Rigidbody laser = new Rigidbody { useGravity = false };
		Make ("Laser", 0, 0, laser, new shipBulletController { bulletSpeed = 5 }, new Collider { isTrigger = true }, Box (0.2f, 0.6f));
		Rigidbody ship = new Rigidbody { useGravity = false };
		Make ("Ship", 0, 0, ship, new shipController { shipSpeed = 2 }, new shipShootController { laser = laser }, new Collider (), Box (2, 1));
		Rigidbody barrel = new Rigidbody { useGravity = false };
		Make ("Barrel", 0, 0, barrel, new barrelController { rotationSpeed = 30, asteroidSpeed = 2 }, new Collider (), Box (1, 1));
		Material[] sub = new[] { "Sub1", "Sub2", "Sub3", "Sub4" }.Select (n => new Material { name = n }).ToArray ();
		return new[] {
			camera,
			Make ("Submarine", 0, -8, new cannonController { moveSpeed = 8, theme = skin, materials = sub }, new cannonShootingController { cannonball = cannonball }, new Collider (), Box (2, 1)),
			Make ("SubBody", 0, -8, Box (2, 1)),
			Make ("Floor", 0, -9.5f, new floorController (), new Collider (), Box (30, 1)),
			Make ("Untagged", 0, 0, new shipGenerate { columns = 5, rows = 1, enemy = ship }),
			Make ("Untagged", 0, 0, new barrelGenerator { delay = 2, maxSphere = 10, asteroid = barrel })
		};
	}
}
