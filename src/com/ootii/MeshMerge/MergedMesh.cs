using UnityEngine;

namespace com.ootii.MeshMerge
{
    /// <summary>
    /// Component for tracking merged meshes.
    /// </summary>
    public class MergedMesh : MonoBehaviour
    {
        /// <summary>
        /// Identifiers of the mesh filters that were merged
        /// </summary>
        public int[] MeshFilterIDs;
    }
}
