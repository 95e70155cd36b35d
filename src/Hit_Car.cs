/*
 * Counts bullet hits on a car's colliders, sorted by the name of the collider's parent. A
 * Front_Back hit makes three cars speed up two seconds later. A Middle hit advances a four-step
 * counter that shows progress and sets off explosions, and the fourth step reports the score.
 * Every hit sets the static attackoncar flag and destroys the bullet. The collider must have a
 * parent.
 */
using UnityEngine;

public class Hit_Car : AS_BulletHiter
{
	public UserInterface obj1;
	
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	
	public GameObject exp1;
	public GameObject exp2;
	public GameObject exp3;
	
	public int total_Hit;
	public UnityEngine.UI.Text total_Kill;
	
	public static bool attackoncar = false;
	
	
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		
		if(hit.collider.transform.parent.name == "Front_Back")
		{
			Invoke("CallMe",2);
			
		}
		if(hit.collider.transform.parent.name == "Middle")
		{
			total_Hit++;
			
			
			if(total_Kill)
			{
				total_Kill.text = total_Hit.ToString()+"/4";
			}
			
			// The first Middle hit only updates the text. Explosions start at the second hit, one
			// per hit.
			if(total_Hit ==  2)
			{
				exp1.SetActive(true);	
			}
			else if(total_Hit ==  3)
			{
				exp2.SetActive(true);
			}
			else if(total_Hit ==  4)
			{
				
				exp3.SetActive(true);
				
				// A zero-delay Invoke runs after this method returns, by which time obj1 has been
				// looked up below.
				Invoke("MissionAccomplished",0);
			}
		}
			
		 obj1 = GameObject.Find("User Interface").GetComponent<UserInterface>();
		
		attackoncar = true;
		
		
		
			base.OnHit(hit,bullet);
			
			Destroy(bullet.gameObject);
		
	
		
	 }
	
	 
	
	public void CallMe()
	{
	 	car1.GetComponent<hoMove>().ChangeSpeed(8); 
		car2.GetComponent<hoMove>().ChangeSpeed(8); 
		car3.GetComponent<hoMove>().ChangeSpeed(8); 
	
	}
	
	
	
	public void MissionAccomplished()
	{
		
		
		obj1.scorefun();
	}
	
	
}
