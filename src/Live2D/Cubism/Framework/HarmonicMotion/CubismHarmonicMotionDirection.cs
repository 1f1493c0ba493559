namespace Live2D.Cubism.Framework.HarmonicMotion
{
    /// <summary>
    /// Effect directions enum.
    /// </summary>
    public enum CubismHarmonicMotionDirection
    {
        /// <summary>
        /// Effect in the left direction.
        /// </summary>
        Left = 0,


        /// <summary>
        /// Effect in the right direction.
        /// </summary>
        Right,


        /// <summary>
        /// Effect in both directions.
        /// </summary>
        Centric
    }
}
