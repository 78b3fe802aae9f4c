using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Merges the meshes of all child MeshFilters into this object's own filter at startup, then
/// deletes the children.
/// </summary>
[Serializable]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class combinemesh : MonoBehaviour
{
    public MeshFilter myMeshFilter;

    public virtual void Start()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform child = ((Transform)current);
			// Offsetting each child by the parent's position cancels the parent's move to the
			// origin below, so children keep their world positions (rotation is not compensated).
			child.position = child.position + transform.position;
			UnityRuntimeServices.Update(enumerator, child);
		}
			transform.position = Vector3.zero;
			transform.rotation = Quaternion.identity;
			// This also returns this object's own MeshFilter.
			MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
			CombineInstance[] combine = new CombineInstance[filters.Length];
			int i = 0;
			for (int j = 0; j < filters.Length; j++)
			{
				myMeshFilter = filters[j];
				if (myMeshFilter.sharedMesh == null)
				{
					continue;
				}
				combine[i].mesh = myMeshFilter.sharedMesh;
				// Taken with the parent at the origin, this matrix places the part in the parent's
				// local space.
				combine[i++].transform = myMeshFilter.transform.localToWorldMatrix;
				myMeshFilter.renderer.enabled = false;
			}
			// Drops the slots left empty by skipped filters.
			System.Array.Resize(ref combine, i);
			GetComponent<MeshFilter>().mesh = new Mesh();
			GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
			GetComponent<MeshFilter>().mesh.Optimize();
			if (filters.Length > 1)
			{
				myMeshFilter = filters[1];
				// Index 1 is used because this object's own filter comes first.
				renderer.material = myMeshFilter.renderer.sharedMaterial;
			}
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(transform);
			while (enumerator2.MoveNext())
			{
				object current2 = enumerator2.Current;
				if (!(current2 is Transform))
				{
					current2 = RuntimeServices.Coerce(current2, typeof(Transform));
				}
				Transform child2 = ((Transform)current2);
				Destroy(child2.gameObject);
				UnityRuntimeServices.Update(enumerator2, child2);
			}
		// Turns this renderer back on, since the loop disables it if its own filter already had a
		// mesh.
		transform.renderer.enabled = true;
	}
}
