/*
 * Detaches the object from its parent at start, keeping its world position.
 */
using UnityEngine;

public class nullparent : MonoBehaviour {

	void Start () {
		transform.parent = null;
	}
	
}
