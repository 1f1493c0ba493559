using UnityEngine;


namespace Live2D.Cubism.Framework.LookAt
{
    /// <summary>
    /// Target of the Look function
    /// </summary>
    public interface ICubismLookTarget
    {
        /// <summary>
        /// Retrieves the position of the target
        /// </summary>
        /// <returns>Position of the target. If no target then returns Vector3.zero</returns>
        Vector3 GetPosition();

        /// <summary>
        /// Returns the status of the target
        /// </summary>
        /// <returns>The status of the target. Must return false if there is no target to interact with.</returns>
        bool IsActive();
    }
}
