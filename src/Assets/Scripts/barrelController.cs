using UnityEngine;

public class barrelController : MonoBehaviour
{

	public int rotationSpeed;
	public int asteroidSpeed;
	// Use this for initialization
	public virtual  void  Start ()
	{
		asteroidSpeed = Random.Range (-asteroidSpeed, asteroidSpeed);		
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
	
		float d = rotationSpeed * Time.deltaTime;
	
		transform.Rotate (Vector3.forward * d);
	
	
		float d1 = asteroidSpeed * Time.deltaTime;
	
		transform.Translate (Vector3.left * d1);
	}

	public virtual  void  OnBecameInvisible ()
	{		
		Destroy (this.gameObject);
	}
}
