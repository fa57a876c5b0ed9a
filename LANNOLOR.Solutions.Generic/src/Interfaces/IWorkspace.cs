namespace LANNOLOR.Solutions.Generic.Interfaces
{

    /// <summary>
    /// Interface for the <see cref="Generic.Workspace"/> class.
    /// </summary>
    public interface IWorkspace : IDTO, IPlugin, IEntity, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {

        /// <summary>
        /// Gets or sets the workspace id (GUID).
        /// </summary>
        object Id { get; set; }

        /// <summary>
        /// Gets or sets the workspace name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the workspace description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        /// Name of the DB schema thes workspace uses
        /// </summary>
        string SchemaName { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating that the workspace is online.
        /// </summary>
        bool IsOnline { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether the workspace data should be shared (visible) to other users/roles.
        /// True means that all workspace data can be seen by all users/roles.
        /// False mean that workspace data can only be seen by the user/role that created it.
        /// </summary>
        bool IsShared { get; set; }

        /// <summary>
        /// Resets the DTO to default values.
        /// </summary>
        void Reset();

    }

}
