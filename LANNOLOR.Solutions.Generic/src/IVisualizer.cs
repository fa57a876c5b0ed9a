namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generic interface for defining visualizers to the Generic-Layout.
    /// This means that all visualizers must have at least one method named 
    /// AddItems and an IVisualizerDescription.
    /// </summary>
    /// <remarks>
    /// Generic visualizers are layed on top of a <see cref="IDataViewControl"/> in 
    /// a z-order.
    /// </remarks>
    public interface IVisualizer : IDataViewControl
    {
        /// <summary>
        /// The description states which item types and item counts AddItems accepts.
        /// </summary>
        IVisualizerDescription Description { get; }
        /// <summary>
        /// Items and parameters are passed as parallel untyped arrays.
        /// </summary>
        void AddItems(object[] items, object[] parameters);
    }
}
