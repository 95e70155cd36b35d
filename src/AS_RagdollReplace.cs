/*
 * Points LootAtObject at the object's root when none was assigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {

	public GameObject LootAtObject;
	void Start () {
		if(LootAtObject == null)
			LootAtObject = transform.root.gameObject;
	}
}
