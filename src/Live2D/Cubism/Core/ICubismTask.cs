namespace Live2D.Cubism.Core
{
    /// <summary>
    /// A function to be called with fixed range in job system.
    /// </summary>
    public interface ICubismTask
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();
    }
}
