using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.MeshMerge
{
    /// <summary>
    /// Container class used to build a list of meshes with the same material
    /// </summary>
    public class MaterialMeshes
    {
        /// <summary>
        /// Mateial shared by the meshes
        /// </summary>
        public Material Material;

        /// <summary>
        /// Mesh filters related to the meshes
        /// </summary>
        public List<MeshFilter> MeshFilters = new List<MeshFilter>();

        /// <summary>
        /// Meshes to be combined
        /// </summary>
        public List<Mesh> Meshes = new List<Mesh>();
    
        /// <summary>
        /// Positional data to where the mesh should go. This comes from
        /// the position information of the mesh filter
        /// </summary>
        public List<Matrix4x4> Transform = new List<Matrix4x4>();
    }
}
