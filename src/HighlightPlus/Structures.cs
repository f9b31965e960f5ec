/*
 * Defines small value types for per-pass glow settings and for a renderer with its submesh count.
 */
using UnityEngine;

namespace HighlightPlus {

    [System.Serializable]
    public struct GlowPassData {
        public float offset, alpha;
        public Color color;
    }

    public struct MeshData {
        public Renderer renderer;
        public int subMeshCount;
    }
}
