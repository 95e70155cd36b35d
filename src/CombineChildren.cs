using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	
	/// Usually rendering with triangle strips is faster. 
	/// However when combining objects with very low triangle counts, it can be faster to use triangles. 
	/// Best is to try out which value is faster in practice.
	public bool generateTriangleStrips = true;
	/// <summary>
	/// Meshes are grouped by shared material, so each material costs one draw call instead of one
	/// per child.
	/// </summary>
	void Start () {
         
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		// Child vertices are brought into this object's local space, so the combined mesh sits
		// where the children were when attached here.
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++) {
               

			MeshFilter filter = filters[i];
			Renderer curRenderer = filters[i].GetComponent<Renderer>();
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;
            
			// Children without a renderer, with a disabled renderer or with no mesh are left
			// untouched and stay visible on their own.
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
                 
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
					// When a renderer has more materials than the mesh has submeshes, the extra
					// materials reuse the last submesh; with 3 materials and 2 submeshes, material
					// 2 maps to submesh 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);

                    ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add (instance);
					}
					else
					{
						objects = new ArrayList ();
						objects.Add (instance);
						materialToMesh.Add (materials[m], objects);
					}
                  

				}


				// The source renderer is hidden so the child is not drawn twice alongside the
				// combined mesh.
				curRenderer.enabled = false;
			}
		}

		foreach (DictionaryEntry de in materialToMesh) {
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));

			// We have a maximum of one material, so just attach the mesh to our own game object
			if (materialToMesh.Count == 1)
			{
				// Make sure we have a mesh filter & renderer
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));

				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
			
				MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				GetComponent<Renderer>().material = (Material)de.Key;
				GetComponent<Renderer>().enabled = true;
			}
			// We have multiple materials to take care of, build one mesh / gameobject for each material
			// and parent it to this object
			else
			{
				// Identity local transform keeps the combined vertices, already in this object's
				// space, in place.
				GameObject go = new GameObject("Combined mesh");
			
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
                
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.GetComponent<Renderer>().material = (Material)de.Key;
				MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
