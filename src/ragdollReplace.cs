using UnityEngine;

public class ragdollReplace : MonoBehaviour 
{
    public Transform ragdoll;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    public void makeRagdoll()
    {
        // The original lingers one second. The copy takes its pose and parent.
        Destroy(gameObject, 1f);

        Transform rag = Instantiate(ragdoll, transform.position, transform.rotation) as Transform;
        rag.transform.parent = this.transform.parent;
    }
}
