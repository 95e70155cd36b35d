/*
 * Holds one static flag, levelbool, readable without any instance.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public static bool levelbool;

}
