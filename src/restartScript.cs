using UnityEngine;

public class restartScript : MonoBehaviour 
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    void OnTriggerEnter(Collider other)
    {
        // Reloads the current scene whenever anything tagged floor enters.
        if (other.gameObject.tag == "floor")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
