using UnityEngine;

using DigitalOpus.MB.Core;
/// <summary>
/// Used for a scripted animation of a foldy cloth mesh to recalculate the meshes bounding volumes.
/// </summary>
public class MB2_UpdateSkinnedMeshBoundsFromBones : MonoBehaviour {
	private SkinnedMeshRenderer smr;
	private Transform[] bones;
	void Start () {
		smr = GetComponent<SkinnedMeshRenderer>();
		if (smr == null){
			Debug.LogError("Need to attach MB2_UpdateSkinnedMeshBoundsFromBones script to an object with a SkinnedMeshRenderer component attached.");
			return;
		}

		// Bones are cached once. If smr.bones is replaced later, the change is not picked up.
		bones = smr.bones;
		smr.updateWhenOffscreen = true;
		smr.updateWhenOffscreen = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Does nothing when Start found no renderer.
		if (smr != null){
			// Recomputes approximate bounds from bone positions each frame, since
			// updateWhenOffscreen is left off.
			MB3_MeshCombiner.UpdateSkinnedMeshApproximateBoundsFromBonesStatic(bones,smr);
		}
	}
}
