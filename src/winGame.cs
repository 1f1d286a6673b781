using UnityEngine;

public class winGame : MonoBehaviour 
{
    public ParticleSystem particle;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    void WinAnim()
    {
        particle.enableEmission = true;
        GetComponent<ParticleSystem>().Play();
    }

    void OnTriggerEnter(Collider other)
    {
        // Fires on every casket entry and replays the effect each time.
        if (other.gameObject.tag == "casket")
        {
            WinAnim();
        }
    }
}
