using UnityEngine;

/// <summary>
/// The player's sniper rifle. The statics describe the current level's shooting; every gun clears
/// them when its level wakes.
/// </summary>
public class Gun : MonoBehaviour {

	public static int totalkillenemy;
	public static bool isBullet1;
	public static bool Zooming;
	public static bool enemyDeathConform;

	public Camera NormalCamera;
	public AS_ActionPreset ActionPreset;
	public float ZoomStep = 6f;
	public float ZoomFOVMin = 18f;
	public float ZoomFOVMax = 60f;

	void Awake () {
		totalkillenemy = 0;
		isBullet1 = false;
		Zooming = false;
		enemyDeathConform = false;
	}

	/// <summary>
	/// One step of the scope: 1 narrows the field of view, -1 widens it, within the limits.
	/// </summary>
	public void ZoomDelta(int delta)
	{
		NormalCamera.fieldOfView = Mathf.Clamp(NormalCamera.fieldOfView - delta * ZoomStep, ZoomFOVMin, ZoomFOVMax);
		Zooming = NormalCamera.fieldOfView < ZoomFOVMax;
	}

	/// <summary>
	/// The fire button. A shot aimed at a living target flies as bullet 1, carrying the bullet
	/// camera that follows it to the target.
	/// </summary>
	public void Shoot()
	{
		if (!isActiveAndEnabled)
			return;
		GameObject bullet = new GameObject("Bullet");
		bullet.tag = "Bullet";
		bullet.transform.position = NormalCamera.transform.position;
		bullet.transform.rotation = NormalCamera.transform.rotation;
		AS_Bullet shot = bullet.AddComponent<AS_Bullet>();
		shot.ActionPreset = ActionPreset;

		GameObject enemy = null;
		RaycastHit hit;
		if (Physics.Raycast(bullet.transform.position, bullet.transform.forward, out hit))
		{
			foreach (AS_BulletHiter hiter in AS_Bullet.Hiters(hit.collider))
			{
				if (hiter is Hit_Body && hiter.tag != "Civilian" && !((Hit_Body)hiter).isEnemyDead)
					enemy = hiter.transform.root.gameObject;
			}
		}
		isBullet1 = enemy != null;
		if (isBullet1)
		{
			shot.enabled = false;
			GameObject cam = new GameObject("BulletCamera");
			cam.tag = "myActionCam";
			cam.transform.parent = bullet.transform;
			cam.transform.localPosition = Vector3.zero;
			cam.transform.localRotation = Quaternion.identity;
			cam.AddComponent<Camera>();
			cam.AddComponent<smoothlookAtCS>();
			Animation anim = cam.AddComponent<Animation>();
			anim.AddClip(new AnimationClip(), "actionCamAnim");
			anim.Play("actionCamAnim");
			cam.AddComponent<myActionCam>().enemy = enemy;
		}
	}
}
