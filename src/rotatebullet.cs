/*
 * Spins the object 10 degrees about its local z axis each frame unless paused.
 */
using UnityEngine;

public class rotatebullet : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(UserInterface.pauseBool==false){
			gameObject.transform.Rotate(0,0,10);
		}
	
	}
}
