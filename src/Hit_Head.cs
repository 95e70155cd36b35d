/*
 * A head hit deals triple bullet damage to the root's Status and pushes along the bullet's
 * direction scaled by HitForce. It then destroys the bullet and, outside Level3, starts the
 * delayed level fail.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter
{
	public static bool civiliankillsound = false;
	
	 
	
	public UserInterface obj1;
 
 
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		
		civiliankillsound = true;
		obj1 = GameObject.Find("User Interface").GetComponent<UserInterface>();
		if(RootObject.GetComponent<Status>())
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage * 3,bullet.transform.forward * bullet.HitForce,0);
		
		
		base.OnHit(hit,bullet);
		
		Destroy(bullet.gameObject);
		
		if(!Application.loadedLevelName.Equals("Level3"))
		{
		obj1.LevelFailDelayFuntwo();
		}
 
	}
}
