// Stand-in for the action-camera asset kit (AS_ActionCamera, AS_ActionPreset, AS_Bullet,
// AS_BulletHiter, Status): a bullet that flies forward and hits what its ray meets, a camera that
// follows and looks at what its preset names, and the slow motion the presets ask for.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction, HitTarget, Follow;
	public GameObject ObjectLookAt, ObjectFollowing;
	Vector3 lookAtPosition;
	float actionEnd, slowEnd, slowScale = -1;

	public void SetPosition(Vector3 position, bool smooth) => transform.position = position;
	public void SetLookAtPosition(Vector3 position) => lookAtPosition = position;
	public void ActionBullet(float duration)
	{
		InAction = true;
		actionEnd = Time.unscaledTime + duration;
		if (GetComponent<Camera>()) GetComponent<Camera>().enabled = true;
	}
	public void Slowmotion(float scale, float duration) { if (slowScale < 0) SlowmotionNow(scale, duration); }
	public void SlowmotionNow(float scale, float duration)
	{
		Time.timeScale = slowScale = scale;
		slowEnd = Time.unscaledTime + duration;
	}
	public void TimeSet(float scale) { Time.timeScale = scale; slowScale = -1; }
	public void ClearTarget()
	{
		ObjectLookAt = ObjectFollowing = null;
		InAction = HitTarget = Follow = false;
		if (GetComponent<Camera>()) GetComponent<Camera>().enabled = false;
	}

	void LateUpdate()
	{
		if (slowScale >= 0 && Time.unscaledTime >= slowEnd)
		{
			if (Time.timeScale == slowScale) Time.timeScale = 1;
			slowScale = -1;
		}
		if (InAction && HitTarget && Time.unscaledTime >= actionEnd) ClearTarget();
		if (Follow && ObjectFollowing) transform.position = ObjectFollowing.transform.position - ObjectFollowing.transform.forward * 2 + Vector3.up;
		if (ObjectLookAt) transform.LookAt(ObjectLookAt.transform);
		else if (InAction) transform.LookAt(lookAtPosition);
	}
}

public class AS_ActionPreset : MonoBehaviour
{
	public AS_ActionCamera ActionCam;
	public virtual void Shoot(GameObject bullet) { if (ActionCam) ActionCam.HitTarget = false; }
	public virtual void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { if (ActionCam) ActionCam.InAction = true; }
	public virtual void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { }
	public virtual void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) { if (ActionCam) ActionCam.HitTarget = true; }
}

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	void Start() { if (!RootObject) RootObject = transform.root.gameObject; }
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		var body = GetComponent<Rigidbody>();
		if (body) body.AddForce(bullet.transform.forward * bullet.HitForce);
	}
}

public class AS_Bullet : MonoBehaviour
{
	public float Speed = 100, Damage = 10, HitForce = 50, LifeTime = 10, DetectRange = 80, TargetRange = 10;
	public AS_ActionPreset ActionPreset;
	AS_BulletHiter first, near;
	float age;

	void Start() { if (ActionPreset) ActionPreset.Shoot(gameObject); }

	void Update()
	{
		age += Time.deltaTime;
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Max(step, DetectRange)))
		{
			var hiters = Hiters(hit.collider);
			if (hit.distance <= step)
			{
				if (hiters.Length > 0 && ActionPreset) ActionPreset.TargetHited(this, hiters[0], hit.point);
				foreach (var h in hiters) h.OnHit(hit, this);
				Destroy(gameObject);
				return;
			}
			if (hiters.Length > 0 && ActionPreset && !first) { first = hiters[0]; ActionPreset.FirstDetected(this, first, hit.point); }
			if (hiters.Length > 0 && ActionPreset && !near && hit.distance <= TargetRange) { near = hiters[0]; ActionPreset.TargetDetected(this, near, hit.point); }
		}
		transform.position += transform.forward * step;
		if (age > LifeTime) Destroy(gameObject);
	}

	/// <summary>The hitters on the struck collider's object, or else on its nearest parent that has some.</summary>
	public static AS_BulletHiter[] Hiters(Collider c)
	{
		for (var t = c.transform; t != null; t = t.parent)
		{
			var found = t.GetComponents<AS_BulletHiter>();
			if (found.Length > 0) return found;
		}
		return new AS_BulletHiter[0];
	}
}

public class Status : MonoBehaviour
{
	public float health = 100;
	public void ApplyDamage(float damage, Vector3 force, float delay) => health -= damage;
}
