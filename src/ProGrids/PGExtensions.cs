/*
 * Extension helpers: linear search of a Transform array, summing a vector's components, and a
 * viewport-space visibility test.
 */
using UnityEngine;

namespace ProGrids
{
	public static class PGExtensions
	{
		public static bool Contains(this Transform[] t_arr, Transform t) {
			for (int i = 0; i < t_arr.Length; i++) {
				if (t_arr[i] == t) {
					return true;
				}
			}
			return false;
		}

		public static float Sum(this Vector3 v){
			return v[0] + v[1]+ v[2];
		}

		public static bool InFrustum(this Camera cam, Vector3 point) {
			Vector3 vp = cam.WorldToViewportPoint(point);
			// Points behind the camera get negative z.
			return vp.x >= 0 && vp.x <= 1 && vp.y >= 0 && vp.y <= 1 && vp.z >= 0;
		}
	}
}
