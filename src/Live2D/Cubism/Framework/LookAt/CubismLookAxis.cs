namespace Live2D.Cubism.Framework.LookAt
{
    /// <summary>
    /// Direction the model should look at.
    /// </summary>
    public enum CubismLookAxis : int
    {
        /// <summary>
        /// Look direction is the X axis.
        /// </summary>
        X = 0,


        /// <summary>
        /// Look direction is the Y axis.
        /// </summary>
        Y,


        /// <summary>
        /// Look direction is the Z axis.
        /// </summary>
        Z,
    }
}
