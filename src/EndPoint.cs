using UnityEngine;

/// <summary>
/// The end of the target's path. A living target that comes within reach of it has escaped, and
/// the level fails.
/// </summary>
public class EndPoint : MonoBehaviour {

	public static bool enemyescape = false;
	public Transform target;
	public float reach = 2f;
	bool reached;

	void Start () {
		enemyescape = false;
	}

	void LateUpdate () {
		if (!reached && target && target.gameObject.activeInHierarchy && Vector3.Distance(target.position, transform.position) < reach)
		{
			Hit_Body body = target.GetComponent<Hit_Body>();
			if (body == null || !body.isEnemyDead)
			{
				reached = true;
				enemyescape = true;
				GameObject.Find("User Interface").GetComponent<UserInterface>().LevelFailDelayFun();
			}
		}
	}
}
