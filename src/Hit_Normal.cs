/*
 * Any hit here sets the static attackoncar flag, destroys the bullet and starts the
 * UserInterface's delayed level fail.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter
{
	public UserInterface obj1;
	public static bool attackoncar = false;
 	
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		 obj1 = GameObject.Find("User Interface").GetComponent<UserInterface>();
			attackoncar = true;
			base.OnHit(hit,bullet);
			
			Destroy(bullet.gameObject);
			
		 
			
			obj1.LevelFailDelayFuntwo();
		
		
	 }
}
