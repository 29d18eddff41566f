/*
 * Spins an object and drifts it sideways each frame, and destroys it once no camera renders it.
 */
using UnityEngine;

public class barrelController : MonoBehaviour
{

	public int rotationSpeed;
	public int asteroidSpeed;
	// Use this for initialization
	public virtual  void  Start ()
	{
		// Replaces the inspector speed with a random one from its negative up to just below it.
		// With 4 the result is -4 to 3, so barrels drift either way.
		asteroidSpeed = Random.Range (-asteroidSpeed, asteroidSpeed);		
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
	
		float angle = rotationSpeed * Time.deltaTime;
	
		transform.Rotate (Vector3.forward * angle);
	
	
		float distance = asteroidSpeed * Time.deltaTime;
	
		transform.Translate (Vector3.left * distance);
	}

	public virtual  void  OnBecameInvisible ()
	{		
		Destroy (this.gameObject);
	}
}
