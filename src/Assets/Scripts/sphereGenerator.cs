/*
 * Drops copies of the sphere body at random horizontal positions along the top of the screen on a
 * fixed timer, stopping while the tagged sphere count reaches maxSphere and showing that count on
 * screen.
 */
using UnityEngine;
public class sphereGenerator : MonoBehaviour
{
    public Rigidbody sphere;
    public float delay;
    public int maxSphere;
    public int numberOfSpheres;

    public virtual void Start()
    {
        // The method is looked up by its name string, so renaming generateSpheres silently stops
        // spawning; the first call waits delay seconds.
        InvokeRepeating("generateSpheres", delay, delay);
    }

    public virtual void generateSpheres()
    {
        float leftX = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
        float rightX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
        float topY = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height - 10, 0f)).y;
        // numberOfSpheres comes from the last Update, not from this spawn.
        if (numberOfSpheres < maxSphere)
        {
            Rigidbody sphereClone = (Rigidbody)Object.Instantiate(sphere, new Vector3(Random.Range(leftX, rightX), topY, 5f), Quaternion.identity);
            sphereClone.drag = Random.Range(1, 2);
        }

    }

    public virtual void OnGUI()
    {
        GUI.color = Color.red;
        GUI.Label(new Rect(10f, 10f, 200f, 50f), "Number of spheres:" + numberOfSpheres);
    }

    public virtual void Update()
    {
        numberOfSpheres = GameObject.FindGameObjectsWithTag("sphere").Length;
    }
}
