// Stand-in for the waypoint and tween kits (PathManager, iMove, hoMove, iTween) and the camera
// follow scripts (SmoothFollowCSharp, SmoothCameraFollow): movers walk their path's waypoints at
// their speed, waiting StopAtPoint[i] seconds at point i; followers keep to and face their target.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
}

public class iMove : MonoBehaviour
{
	public PathManager pathContainer;
	public float speed = 5;
	public float[] StopAtPoint = new float[0];
	public int currentPoint;
	public bool onStart = true, moveToPath;
	public string walkAnim = "";
	bool moving;
	float waitLeft;

	void Start() { if (onStart) StartMove(); }

	public void StartMove()
	{
		if (!pathContainer || currentPoint >= pathContainer.waypoints.Length) return;
		if (!moveToPath) transform.position = pathContainer.waypoints[currentPoint].position;
		moving = true;
		waitLeft = 0;
	}
	public void ChangeSpeed(float value) => speed = value;
	public void NextWaypoint() => waitLeft = 0;
	public void PlayWalk()
	{
		var anim = GetComponent<Animation>();
		if (anim && walkAnim != "") anim.CrossFade(walkAnim);
	}

	void Update()
	{
		if (!moving || speed <= 0) return;
		if (waitLeft > 0) { waitLeft -= Time.deltaTime; return; }
		var points = pathContainer.waypoints;
		Vector3 target = points[currentPoint].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (transform.position != target) return;
		waitLeft = currentPoint < StopAtPoint.Length ? StopAtPoint[currentPoint] : 0;
		if (++currentPoint >= points.Length) moving = false;
	}
}

public class hoMove : iMove { }

/// <summary>
/// An empty component here, while the iTween library's class carries the tween methods, such as
/// iTween.MoveTo, that move objects.
/// </summary>
public class iTween : MonoBehaviour { }

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 10, height = 5;
	void LateUpdate()
	{
		if (!target) return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}

public class SmoothCameraFollow : MonoBehaviour
{
	public Transform target;
	public float damping = 2;
	void LateUpdate()
	{
		if (target) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * damping);
	}
}
