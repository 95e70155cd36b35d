/*
 * Empty component with no behaviour.
 */
using UnityEngine;

public class testing : MonoBehaviour {

	void Start () {
	
	}
}
