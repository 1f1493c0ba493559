namespace Live2D.Cubism.Framework.MotionFade
{
    /// <summary>
    /// Motion data played back by a fade state.
    /// </summary>
    public class CubismFadeMotionData
    {
    }
}
