using UnityEngine;

/// <summary>
/// Switched on when the target is alerted: the soldier faces the player and fires at intervals,
/// each shot taking health and flashing the blood, until the soldier is dead. Once health falls
/// below 2 the level fails.
/// </summary>
public class EnemyAttack : MonoBehaviour {

	public Transform player;
	public AudioClip fireSound;
	public float fireRate = 1f;
	public int damage = 10;
	float nextFire;
	bool failed;

	void OnEnable () {
		nextFire = Time.time + fireRate;
	}

	void Update () {
		if (UserInterface.levelFailBool || UserInterface.levelCompBool || GetComponent<Hit_Body>().isEnemyDead)
			return;
		if (player)
			transform.LookAt(player);
		if (Time.time >= nextFire)
		{
			nextFire = Time.time + fireRate;
			GetComponent<Animation>().Play("ShotRifle1");
			GetComponent<AudioSource>().PlayOneShot(fireSound);
			UserInterface.healthOfPlayer -= damage;
			DisableBlood.blood = true;
			if (UserInterface.healthOfPlayer < 2 && !failed)
			{
				failed = true;
				GameObject.Find("User Interface").GetComponent<UserInterface>().LevelFailDelayFun();
			}
		}
	}
}
