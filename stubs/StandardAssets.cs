// Stand-in for Unity's standard assets and weapon kit used here: MeshCombineUtility (really merges
// the meshes), the MotionBlur image effect and the RocketLauncher (components that are switched).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		var vertices = new List<Vector3>();
		var triangles = new List<int>();
		foreach (var c in combines.Where(c => c.mesh))
		{
			int first = vertices.Count;
			vertices.AddRange(c.mesh.vertices.Select(v => c.transform.MultiplyPoint(v)));
			triangles.AddRange(c.mesh.GetTriangles(c.subMeshIndex).Select(i => i + first));
		}
		return new Mesh { name = "Combined Mesh", vertices = vertices.ToArray(), triangles = triangles.ToArray() };
	}
}

public class MotionBlur : MonoBehaviour { }

public class RocketLauncher : MonoBehaviour { }
