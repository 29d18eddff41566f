using UnityEngine;

public class cannonBarrelController : MonoBehaviour
{
	/// <summary>
	/// rotationSpeed is not read anywhere in this class.
	/// </summary>
	public int rotationSpeed;
	// Use this for initialization
	public virtual  void  Start ()
	{	
	
	}
	
	// Update is called once per frame
	public virtual  void  Update ()
	{
		
	}
}
