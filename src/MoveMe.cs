using UnityEngine;

public class MoveMe : MonoBehaviour 
{
	Rigidbody rigidBody;

	public Rigidbody p1;
	public Rigidbody p2;

	// Use this for initialization
	void Start () 
	{
		rigidBody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Averages the two bearers' horizontal velocities. y is forced to zero each frame, so this
		// body never falls.
		rigidBody.velocity = new Vector3((p1.velocity.x + p2.velocity.x) / 2, 0f, (p1.velocity.z + p2.velocity.z) / 2);
	}
}
