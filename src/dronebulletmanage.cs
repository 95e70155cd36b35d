using UnityEngine;

public class dronebulletmanage : MonoBehaviour {

	public static bool dronebulletkilled;

}
