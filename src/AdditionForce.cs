/*
 * Every physics step pushes the assigned rigidbody along this object's forward axis, scaled by
 * thrust.
 */
using UnityEngine;

public class AdditionForce : MonoBehaviour {
    public float thrust;
    public Rigidbody rb;
	void FixedUpdate ()
    {

        rb.AddForce(transform.forward *thrust);
	}
}
