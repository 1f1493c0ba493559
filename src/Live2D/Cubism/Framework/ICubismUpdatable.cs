namespace Live2D.Cubism.Framework
{
    /// <summary>
    /// Component updated in LateUpdate in a fixed order.
    /// </summary>
    public interface ICubismUpdatable
    {
        /// <summary>
        /// Order in which the component is updated.
        /// </summary>
        int ExecutionOrder { get; }


        /// <summary>
        /// Whether the component needs updating while editing.
        /// </summary>
        bool NeedsUpdateOnEditing { get; }


        /// <summary>
        /// Whether an update controller drives this component.
        /// </summary>
        bool HasUpdateController { get; set; }


        /// <summary>
        /// Called by the update controller in LateUpdate.
        /// </summary>
        void OnLateUpdate();
    }
}
