/*
 * Drives one player who walks by alternating two buttons. Update latches presses, and FixedUpdate
 * consumes them. A press on the side opposite the last one sets the body's forward velocity to
 * moveSpeed and reports a step to the shared MovementManager. A press on the same side as the last
 * one does nothing. With no press, the velocity decays each physics step. After ragMe, all input
 * is ignored.
 */
using UnityEngine;

public enum Side
{
    Left = -1, Right = 1, None = 0
}

public class playerController : MonoBehaviour
{
    public ragdollReplace ragdoll;

    public string leftTrigger;
    public string rightTrigger;
    public int playerNo;

    public MovementManager moveManager;

    public Side lastSide;

    private float moveSpeed = 1.6f;
    public float tiltSpeed = 30.4f;
    
    private bool start;
    private bool ragdolled;
    // Button-down events last one frame, so Update keeps them until a physics step takes them.
    private bool leftDown;
    private bool rightDown;

    // Use this for initialization
    void Start ()
    {
        start = false;
	}

    void Update ()
    {
        leftDown |= Input.GetButtonDown(leftTrigger);
        rightDown |= Input.GetButtonDown(rightTrigger);
    }
	
	// Called once per physics step
	void FixedUpdate ()
    {
        if (!start)
        {
            lastSide = Side.None;
            start = true;

            ragdolled = false;

            Debug.Log(lastSide);
        }

        if (!ragdolled)
        {
            // Clearing the latches here means each press counts for one physics step only; if both
            // buttons were pressed since the last step, left wins.
            bool left = leftDown, right = rightDown;
            leftDown = rightDown = false;

            if (left)
            {
                // A repeated press is already cleared, so returning here simply drops it.
                if (lastSide == Side.Left)
                {
                    Debug.Log(lastSide);
                    return;
                }

                lastSide = Side.Left;

                GetComponent<Rigidbody>().velocity = transform.forward * moveSpeed;

                moveManager.Step(playerNo);

                Tilt(Side.Left, tiltSpeed);
            }
            else if (right)
            {
                if (lastSide == Side.Right)
                {
                    Debug.Log(lastSide);
                    return;
                }

                lastSide = Side.Right;

                GetComponent<Rigidbody>().velocity = transform.forward * moveSpeed;

                moveManager.Step(playerNo);

                Tilt(Side.Right, tiltSpeed);
            }
            else
            {
                // The body slows by five percent per physics step: 1.6 becomes 1.52, and after
                // twenty steps it is about 0.57.
                GetComponent<Rigidbody>().velocity =  GetComponent<Rigidbody>().velocity * 0.95f;
            }
        }
    }

    public void ragMe()
    {
        ragdoll.makeRagdoll();

        ragdolled = true;
    }

    void Tilt(Side dir, float tiltForce)
    {
        Debug.Log("Spin");
    }
}
