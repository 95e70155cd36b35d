/*
 * Slides the object sideways back and forth: a repeating timer flips the direction every 3.6
 * seconds, starting after 0.5 seconds, and moves left until the first flip.
 */
using UnityEngine;

public class transform_ping_pong : MonoBehaviour {

	private bool side;

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("switch_direction",0.5f,3.6f);
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (side == true) {
			right ();
		} else {
			left();
		}
	}

	void switch_direction()
	{
		side = !side;
	}

	void right(){
		// At 60 fps this moves 550 × 0.3 / 60 = 2.75 units per frame, about 165 units per second.
		transform.position = Vector3.Lerp(transform.position,transform.position + new Vector3 (550,0f,0f), Time.deltaTime  * 0.3f);
	}

	void left(){
		transform.position = Vector3.Lerp(transform.position,transform.position + new Vector3 (-550f,0f,0f), Time.deltaTime  * 0.3f);
	}

}
