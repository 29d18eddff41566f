using System.IO;
using UnityEngine;
using Xunit;

// the scripts keep static state, as in Unity: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// drives the stand-in's frames through the example's own scenes, as its host does
public static class Game
{
	public static void Load (int level)
	{
		// Each load points prefs at a new temp file, so saved scores never carry over; set
		// PlayerPrefs.path after loading, not before.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		PlayerLoop.scene.Clear ();
		Application.loader = Scenes.Load;
		Application.LoadLevel (level);
		Run (2);
	}

	public static void Run (int frames, params KeyCode[] keys)
	{
		// Keys count as held only for these frames and are all released afterwards.
		Input.held.UnionWith (keys);
		for (int i = 0; i < frames; i++)
			PlayerLoop.Frame ();
		Input.held.Clear ();
	}

	public static void Click (string label)
	{
		// The label counts as clicked during the one frame that follows.
		GUI.clicked = label;
		Run (1);
	}

	public static GameObject[] Tagged (string tag)
	{
		return GameObject.FindGameObjectsWithTag (tag);
	}

	/// <summary>
	/// The first object tagged Submarine; throws if the scene has none.
	/// </summary>
	public static GameObject Submarine { get { return Tagged ("Submarine") [0]; } }
	public static Rigidbody Cannonball { get { return Submarine.GetComponent<cannonShootingController> ().cannonball; } }
	public static Rigidbody Bomb { get { return Cannonball.gameObject.GetComponent<bulletcontroller> ().targetBomb; } }

	// the high-score lists before any scores are loaded in a run
	public static void ForgetScores ()
	{
		cannonController.topScoresList = new UnityScript.Lang.Array ();
		cannonController.topPlayersList = new UnityScript.Lang.Array ();
	}

	// the ships fire at random; a test that is not about them takes them away
	public static void RemoveShips ()
	{
		foreach (GameObject ship in Tagged ("Ship"))
			Object.Destroy (ship);
		Run (1);
	}

	public static GameObject Spawn (Rigidbody prefab, float x, float y)
	{
		return ((Rigidbody)Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity)).gameObject;
	}
}
