namespace Live2D.Cubism.Framework
{
    /// <summary>
    /// Ways of blending a value into a parameter.
    /// </summary>
    public enum CubismParameterBlendMode
    {
        /// <summary>
        /// Replaces the current value.
        /// </summary>
        Override = 0,


        /// <summary>
        /// Adds to the current value.
        /// </summary>
        Additive = 1,


        /// <summary>
        /// Multiplies the current value.
        /// </summary>
        Multiply = 2
    }
}
