/*
 * Applies slow motion at first detection without moving the camera. At target detection the camera
 * follows the target while looking at the bullet. On the hit it only turns to look at the target
 * before a short action shot. The print calls write the target's name to the console at each stage
 * of the hit and target handlers.
 */
using UnityEngine;

public class AP_SlowHitPreset : AS_ActionPreset {
	
	public override void   Shoot(GameObject bullet)
	{
		if(!ActionCam)
			return;
		ActionCam.InAction = false;
		ActionCam.Follow = false;
		base.Shoot(bullet);
	}
	public override void FirstDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.InAction){
			ActionCam.Follow = true;
			// Unlike the other presets, no position is set here, so the camera stays where Shoot
			// left it.
			ActionCam.Slowmotion(0.1f,25);
		}
		
		base.FirstDetected(bullet,target,point);
	}
	
	public override void TargetDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.HitTarget){
			// Here the camera follows the target object but keeps looking at the bullet.
			ActionCam.ObjectFollowing = target.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.SlowmotionNow(0.08f,50);
			ActionCam.ActionBullet(10);
		}
		 
		base.TargetDetected(bullet,target,point);
		
		print("Target  5 "+target.gameObject.name);
	}
	
	public override void TargetHited(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.HitTarget){
			ActionCam.ObjectLookAt = target.gameObject;
		
			
			print("Target "+ target.gameObject.name);
			
			
			print("Target  2 "+target.gameObject.name);
			ActionCam.ActionBullet(5);
			ActionCam.SlowmotionNow(0.1f,3);
			
		}
		
		print("Target  3 "+target.gameObject.name);
		base.TargetHited(bullet,target,point);
		print("Target  4 "+target.gameObject.name);
	}
}
