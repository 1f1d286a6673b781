using UnityEngine;

public class destroyAnimator : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
        // Removes only the Animator after one second. The GameObject stays.
        Destroy(GetComponent<Animator>(), 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
