/*
 * Moves the action camera beside and behind the bullet, with slow motion, at first detection. On
 * target detection the view is fixed on the impact point rather than on any object, and on the hit
 * both camera targets are cleared before a short action shot. Every step is skipped when ActionCam
 * is missing, and the detection and hit steps also when HitTarget is already true.
 */
using UnityEngine;

public class AP_FastHit : AS_ActionPreset {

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
			// The offset is one unit to the bullet's right and two units back. A bullet at the
			// origin facing +z gives (1, 0, -2).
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
			ActionCam.ObjectFollowing = null;
			ActionCam.ObjectLookAt = null;
			ActionCam.SetLookAtPosition(point);
			// This uses the same offset as first detection, but measured from the impact point
			// instead of the bullet.
			ActionCam.SetPosition(point+bullet.transform.right- bullet.transform.forward * 2,false);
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
			ActionCam.SlowmotionNow(0.2f,3);
			
		}
		
		base.TargetHited(bullet,target,point);
	}
}
