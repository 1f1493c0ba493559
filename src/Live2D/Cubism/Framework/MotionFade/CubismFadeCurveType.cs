namespace Live2D.Cubism.Framework.MotionFade
{
    /// <summary>
    /// Fade curve types enum.
    /// </summary>
    public enum CubismFadeCurveType
    {
        /// <summary>
        /// Fades out the given parameter (ParamEyeBallX for example)
        /// </summary>
        Parameter,

        /// <summary>
        /// Fades out a group of parameters (ParamEyelBallX and ParamAngleX for example)
        /// </summary>
        Part
    }
}
