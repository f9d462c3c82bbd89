using UnityEngine;

public class Movement : MonoBehaviour {
	
	public Vector3 Velocity;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Scaling by deltaTime makes Velocity units per second, whatever the frame rate.
        transform.position += Velocity * Time.deltaTime;
	}
}
