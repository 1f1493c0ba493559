using System.Collections.Generic;

namespace Live2D.Cubism.Framework.MotionFade
{
    /// <summary>
    /// Interface for fade motion states.
    /// </summary>
    public interface ICubismFadeState
    {
        /// <summary>
        /// Gets the playing motions.
        /// </summary>
        /// <returns>The playing motions.</returns>
        List<CubismFadePlayingMotion> GetPlayingMotions();


        /// <summary>
        /// Determines whether this instance is default state.
        /// </summary>
        /// <returns><c>true</c> if this instance is default state; otherwise, <c>false</c>.</returns>
        bool IsDefaultState();


        /// <summary>
        /// Gets the layer weight.
        /// </summary>
        /// <returns>The layer weight.</returns>
        float GetLayerWeight();


        /// <summary>
        /// Gets the state transition status.
        /// </summary>
        /// <returns><c>true</c>, if state transition finished was gotten, <c>false</c> otherwise.</returns>
        bool GetStateTransitionFinished();


        /// <summary>
        /// Sets the state transition status.
        /// </summary>
        /// <returns>The state transition finished.</returns>
        void SetStateTransitionFinished(bool isFinished);

        /// <summary>
        /// Stops the animation at the given index.
        /// </summary>
        /// <param name="index">Index.</param>
        void StopAnimation(int index);
    }
}
