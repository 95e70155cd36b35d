/*
 * Drives the action camera along with a bullet's flight. On firing it is placed behind the bullet,
 * and at first detection and target detection it follows the bullet in slow motion. On the hit it
 * switches to following the target, with motion blur off. Every override returns early without an
 * ActionCam and otherwise ends by calling the base preset.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset
{
		
	 
	public override void   Shoot(GameObject bullet)
	{
		
		if(!ActionCam)
			return;
		 
		ActionCam.InAction = false;
		ActionCam.ObjectLookAt = bullet;
		ActionCam.ObjectFollowing = bullet;
		// The camera sits one unit behind the bullet along its forward axis. For example, a bullet
		// at the origin facing +z puts the camera at (0, 0, -1).
		ActionCam.SetPosition(bullet.transform.position- bullet.transform.forward ,false);
		
		base.Shoot(bullet);
	}
	public override void FirstDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		// The InAction check stops this setup from running again once the camera is already in an
		// action.
		if(!ActionCam.InAction){
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.Follow = true;
			ActionCam.ActionBullet(1);
			ActionCam.SlowmotionNow(0.05f,1);
				
		}
		
		base.FirstDetected(bullet,target,point);
	}
	
	public override void TargetDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.HitTarget){
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.ActionBullet(10);
			ActionCam.SlowmotionNow(0.05f,1);
			ActionCam.Follow = true;
		
		}
		 
		base.TargetDetected(bullet,target,point);
	}
	
	public override void TargetHited(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
	 	if(ActionCam)
			ActionCam.GetComponent<MotionBlur>().enabled = false;
		
		if(!ActionCam)
			return;
			ActionCam.Follow = false;
		ActionCam.ObjectFollowing = target.gameObject;
		ActionCam.ActionBullet(5);
		ActionCam.SlowmotionNow(0.05f,1);
		
		base.TargetHited(bullet,target,point);
	}
}
