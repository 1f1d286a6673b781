using UnityEngine;

public class loadLevel : MonoBehaviour {

    public string level;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Any held key, including mouse buttons, starts the load.
        if (Input.anyKey)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(level);
        }
    }

}
