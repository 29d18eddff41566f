using UnityEngine;

public class floorController : MonoBehaviour
{
	// Use this for initialization
	public virtual  void  Start ()
	{
	
	}
	public virtual  void  OnCollisionEnter ( Collision collisionObject)
	{
		
		print ("Hit Floor");
		// Logs the x position of the first contact point of each hit.
		print ("X pos: " + collisionObject.contacts [0].point.x);
	}
	// Update is called once per frame
	public virtual  void  Update ()
	{
	
	}
}
