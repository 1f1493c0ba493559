using System;
using UnityEngine;


namespace Live2D.Cubism.Framework.Physics
{
    /// <summary>
    /// Possible values with which to normalize the physics simulation.
    /// </summary>
    [Serializable]
    public struct CubismPhysicsNormalization
    {
        /// <summary>
        /// Normalized selection of probable positions the model's parts might have as a result of <see cref="CubismPhysicsController"/> evaluation
        /// </summary>
        [SerializeField]
        public CubismPhysicsNormalizationTuplet Position;


        /// <summary>
        /// Normalized selection of probable angles the model's parts might have as a result of <see cref="CubismPhysicsController"/> evaluation
        /// </summary>
        [SerializeField]
        public CubismPhysicsNormalizationTuplet Angle;
    }
}
