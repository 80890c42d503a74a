/*
 * Empty component that forces a LightmapMagic component onto the same GameObject.
 */
using UnityEngine;

namespace Quarivio
{
    [RequireComponent(typeof(LightmapMagic))]
    public class LightmapBlender : MonoBehaviour
    {
    }
}
