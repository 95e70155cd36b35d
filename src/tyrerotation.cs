/*
 * Spins each object tagged RightTyre by -8 degrees and each tagged LeftTyre by 8 degrees about
 * local x every physics step. The tagged objects are gathered once in Start.
 */
using UnityEngine;

public class tyrerotation : MonoBehaviour {

	public GameObject [] tyregmRight;
	public GameObject [] tyregmLeft;
	public int j;

	void Start () 
	{ 
		tyregmRight = GameObject.FindGameObjectsWithTag ("RightTyre");
		tyregmLeft = GameObject.FindGameObjectsWithTag ("LeftTyre");

	}
	

	void FixedUpdate () 
	{

		for(int i=0; i<tyregmRight.Length ; i++ )
		{

			tyregmRight[i].transform.Rotate(-8,0,0);
		}

		for(int j=0; j<tyregmLeft.Length ; j++ )
		{
			tyregmLeft[j].transform.Rotate(8,0,0);

		}

		
	}
}
