using UnityEngine;

/// <summary>
/// Carries the gun chosen in the menu (0 to 5) into the level scenes.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public static int gunnumber = 0;

}
