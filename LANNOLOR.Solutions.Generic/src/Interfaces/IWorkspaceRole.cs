namespace LANNOLOR.Solutions.Generic.Interfaces
{

    /// <summary>
    /// Interface for the <see cref="WorkspaceRole"/> class.
    /// </summary>
    public interface IWorkspaceRole : IDTO, IPlugin, IEntity, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {

        /// <summary>
        /// Gets or sets the  module id (GUID).
        /// </summary>
        object Id { get; set; }

        /// <summary>
        /// Gets or sets the workspace role name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the workspace role description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        /// Resets the DTO to default values.
        /// </summary>
        void Reset();

    }

}
