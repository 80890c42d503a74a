/*
 * Implements IHeightMap for a world with no height data: the bounds are empty at the origin, no
 * position is contained, and every sample gives -10000, with TrySampleHeight also returning false.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Apex.WorldGeometry
{
    public class ZeroHeightMap : IHeightMap
    {
        private Bounds _bounds = new Bounds(Vector3.zero, Vector3.zero);

        public ZeroHeightMap()
        {
        }

        public UnityEngine.Bounds bounds { get { return _bounds; } }

        public bool isGridBound { get { return false; } }

        public float granularity { get { return 0.0f; } }

        public float SampleHeight(Vector3 position)
        {
            return -10000f;
        }

        public bool TrySampleHeight(Vector3 position, out float height)
        {
            height = -10000f;
            return false;
        }

        public bool Contains(Vector3 pos)
        {
            return false;
        }
    }
}
