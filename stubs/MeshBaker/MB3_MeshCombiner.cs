// Stand-in for MeshBaker (DigitalOpus.MB.Core): refits a skinned renderer's local bounds around its bones.
using UnityEngine;

namespace DigitalOpus.MB.Core
{
	public class MB3_MeshCombiner
	{
		public static void UpdateSkinnedMeshApproximateBoundsFromBonesStatic(Transform[] bones, SkinnedMeshRenderer smr)
		{
			Bounds b = new Bounds(smr.transform.InverseTransformPoint(bones[0].position), Vector3.zero);
			for (int i = 1; i < bones.Length; i++) b.Encapsulate(smr.transform.InverseTransformPoint(bones[i].position));
			smr.localBounds = b;
		}
	}
}
