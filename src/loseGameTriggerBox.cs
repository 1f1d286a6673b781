/*
 * When a casket-tagged collider enters, replaces the object named prerag with its ragdoll, then
 * loads the graveyard level six seconds later.
 */
using UnityEngine;

public class loseGameTriggerBox : MonoBehaviour 
{
    private bool ragged;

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
        if (other.gameObject.tag == "casket" && !ragged)
        {
            GameObject.Find("prerag").GetComponent<ragdollReplace>().makeRagdoll();

            // Later casket entries are ignored, so the ragdoll and reload happen only once.
            ragged = true;
            
            Invoke("reloadLevel", 6f);
        }   
    }

    void reloadLevel()
    {
        Application.LoadLevel("graveyard");
    }
}
