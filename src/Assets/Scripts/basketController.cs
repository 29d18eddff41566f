/*
 * Moves the object along its local right axis each physics step, by horizontal input scaled by
 * moveSpeed.
 */
using UnityEngine;

public class basketController : MonoBehaviour
{
	public int moveSpeed;
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
	public virtual  void  FixedUpdate ()
	{
		float distance = Input.GetAxis ("Horizontal") * Time.deltaTime * moveSpeed;
	
		transform.Translate (Vector3.right * distance);
		
		}	
}
