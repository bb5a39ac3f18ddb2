/*
 * Picks the driver's steering animation from the Horizontal input each frame: a right turn for
 * positive, a left turn for negative and idle driving for exactly zero, cross-fading over 0.1
 * seconds.
 */
using UnityEngine;
using CnControls;

public class DriverMan : MonoBehaviour {
    public float oldAxis;
    Animator animator;
	// Use this for initialization
	void Start ()
    {
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(CnInputManager.GetAxis("Horizontal")>0)
        {
            // Checking the current state first keeps the cross-fade from restarting every frame
            // while the input is held.
            if(!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"))
            {
                animator.CrossFade("DriveTurnRight", 0.1f);
            }
        }

        if (CnInputManager.GetAxis("Horizontal") < 0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"))
            {
                animator.CrossFade("DriveTurnLeft", 0.1f);
            }
        }

        // Exact comparison, so any nonzero input, however small, counts as a turn.
        if (CnInputManager.GetAxis("Horizontal") == 0 )
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"))
            {
                animator.CrossFade("IdleDrive", 0.1f);

            }

        }
        oldAxis = CnInputManager.GetAxis("Horizontal");
    }
}
