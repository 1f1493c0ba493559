using System;
using UnityEngine;


namespace Live2D.Cubism.Framework.Physics
{
    /// <summary>
    /// Tuple used to normalize physics evaluation
    /// </summary>
    [Serializable]  
    public struct CubismPhysicsNormalizationTuplet
    {
        /// <summary>
        /// Maximum possible value
        /// </summary>
        /// <remarks>Maximum value must be greater than Minimum</remarks>
        [SerializeField]
        public float Maximum;


        /// <summary>
        /// Minimum possible value.
        /// </summary>
        /// <remarks>Minimum value must be less than Maximum</remarks>
        [SerializeField]
        public float Minimum;


        /// <summary>
        /// Default value as set in CubismPhysics.json
        /// </summary>
        [SerializeField]
        public float Default;
    }
}
