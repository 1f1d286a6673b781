/*
 * Counts steps for four players and reloads the current level once any two counts drift more than
 * two steps apart, so all players must step together. Steps come in through Step(player) or the
 * per-player methods, and Update checks all six player pairs every frame.
 */
using UnityEngine;

public class MovementManager : MonoBehaviour 
{
	public int p1steps = 0;
	public int p2steps = 0;
	public int p3steps = 0;
	public int p4steps = 0;

	// Use this for initialization
	void Start ()
    {}
	
	// Update is called once per frame
	void Update ()
    {
        bool restart = false;

        // A gap of exactly two is allowed: with p1steps 5 and p2steps 3 nothing happens, but 5
        // against 2 reloads the level.
        if (Mathf.Abs(p1steps - p2steps) > 2)
            restart = true;

        if (Mathf.Abs(p1steps - p3steps) > 2)
            restart = true;

        if (Mathf.Abs(p1steps - p4steps) > 2)
            restart = true;

        if (Mathf.Abs(p2steps - p3steps) > 2)
            restart = true;

        if (Mathf.Abs(p2steps - p4steps) > 2)
            restart = true;

        if (Mathf.Abs(p3steps - p4steps) > 2)
            restart = true;


        if (restart)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
	}

    public void P1Step()
    {
        p1steps++;
    }

    public void P2Step()
    {
        p2steps++;
    }

    public void P3Step()
    {
        p3steps++;
    }

    public void P4Step()
    {
        p4steps++;
    }

    /// <summary>
    /// Player numbers outside 1 to 4 change no count.
    /// </summary>
    public void Step(int player)
    {
        if (player == 1)
        {
            p1steps++;
        }
        else if (player == 2)
        {
            p2steps++;
        }
        else if (player == 3)
        {
            p3steps++;
        }
        else if (player == 4)
        {
            p4steps++;
        }
    }
}
