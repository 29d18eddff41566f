/*
 * Shows elapsed seconds since the game started, refreshed every frame, drawn below the sphere
 * counter label.
 */
using UnityEngine;
public class timingScript : MonoBehaviour
{
    public float gameDuration;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        gameDuration = Time.time;
    }

    public virtual void OnGUI()
    {
        GUI.color = Color.red;
        GUI.Label(new Rect(10f, 50f, 200f, 50f), "Time in seconds: " + gameDuration);
    }
}
