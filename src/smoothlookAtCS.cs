/*
 * Turns the object toward target after the other updates; smooth uses Slerp, otherwise LookAt
 * snaps at once.
 */
using UnityEngine;

public class smoothlookAtCS : MonoBehaviour {

	public Transform target;
	private float damping = 1.0f;
	private bool smooth = true;

	void Start () {

	}

	void Update () {
	 
	}

	void LateUpdate () {
		if(target) {
			if (smooth) {
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			
				// With damping 1 at 60 fps, each frame covers about 1/60 of the remaining angle.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}else {
				transform.LookAt(target);
			}
		}
	}
}
