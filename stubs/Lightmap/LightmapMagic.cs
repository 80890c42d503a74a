// Stand-in for the lightmap-switching asset: the LightmapMagic component LightmapBlender requires, and SH2
// light-probe coefficients (9 per colour channel) that Duplicate copies.
using UnityEngine;

namespace Quarivio
{
	public class LightmapMagic : MonoBehaviour { }

	[System.Serializable]
	public class SH2
	{
		public float[] coefficients = new float[27];

		public SH2 Duplicate() { return new SH2 { coefficients = (float[])coefficients.Clone() }; }
	}
}
