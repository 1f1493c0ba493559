namespace Live2D.Cubism.Framework.MouthMovement
{
    /// <summary>
    /// Quality of sampling audio data.
    /// </summary>
    public enum CubismAudioSamplingQuality
    {
        /// <summary>
        /// High sampling rate. (80 times/sec)
        /// </summary>
        High,


        /// <summary>
        /// Very high sampling rate. (1600 times/sec)
        /// </summary>
        VeryHigh,


        /// <summary>
        /// Maximum sampling rate. (buffer memory element count)
        /// </summary>
        Maximum

    }
}
