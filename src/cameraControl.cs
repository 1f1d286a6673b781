using UnityEngine;

public class cameraControl : MonoBehaviour {

    public GameObject followObj;


	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Keeps x and a fixed height, and trails the target's z by three units.
        transform.position = new Vector3(transform.position.x, 3.227f, followObj.transform.position.z - 3f);
	}
}
