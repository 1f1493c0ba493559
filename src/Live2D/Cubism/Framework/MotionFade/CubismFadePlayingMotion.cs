using UnityEngine;

namespace Live2D.Cubism.Framework.MotionFade
{
    /// <summary>
    /// Motion playback status struct.
    /// </summary>
    public struct CubismFadePlayingMotion
    {
        /// <summary>
        /// The time the animation started
        /// </summary>
        [SerializeField]
        public float StartTime;

        /// <summary>
        /// The time the animation ended
        /// </summary>
        [SerializeField]
        public float EndTime;

        /// <summary>
        /// The time a fade in is started. For example when multiple motions are being played back.
        /// </summary>
        [SerializeField]
        public float FadeInStartTime;

        /// <summary>
        /// Animation playback speed.
        /// </summary>
        [SerializeField, Range(0f, float.MaxValue)]
        public float Speed;

        /// <summary>
        /// The motion currently being played back
        /// </summary>
        [SerializeField]
        public CubismFadeMotionData Motion;

        /// <summary>
        /// true when the motion is looping. Otherwise false.
        /// </summary>
        [SerializeField]
        public bool IsLooping;
    }
}
