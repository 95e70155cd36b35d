/*
 * Gives the action camera slow motion beside the bullet at first detection. At target detection it
 * keeps following and looking at the bullet, moves the camera to its side and rear, and applies
 * stronger slow motion. On the hit both camera targets are cleared for a short action shot. Each
 * step returns early without an ActionCam, and the detection and hit steps do nothing once
 * HitTarget is true.
 */
using UnityEngine;

public class AP_HitSlowPreset : AS_ActionPreset {
	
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
			ActionCam.SetPosition(bullet.transform.position+bullet.transform.right	- bullet.transform.forward * 2  ,false);
			ActionCam.Slowmotion(0.5f,10);
			
			
		}
		
		base.FirstDetected(bullet,target,point);
	}
	
	public override void TargetDetected(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.HitTarget){
			ActionCam.ObjectFollowing = bullet.gameObject;
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.SlowmotionNow(0.08f,3);
			// The camera is moved one unit right of and two units behind the bullet's current
			// position. For example, a bullet at (5, 0, 0) facing +z puts it at (6, 0, -2).
			ActionCam.SetPosition(bullet.transform.position+bullet.transform.right	- bullet.transform.forward * 2  ,false);
			ActionCam.ActionBullet(10);
		}
		 
		base.TargetDetected(bullet,target,point);
	}
	
	public override void TargetHited(AS_Bullet bullet,AS_BulletHiter target,Vector3 point)
	{
		if(!ActionCam)
			return;
		if(!ActionCam.HitTarget){
			ActionCam.Follow = true;
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.ActionBullet(3);
			ActionCam.SlowmotionNow(0.1f,3);
			
		}
		
		base.TargetHited(bullet,target,point);
	}
}
