using System;

namespace LANNOLOR.Solutions.Generic.Interfaces
{

    /// <summary>
    /// Interface for the <see cref="WorkspaceSetting"/> class.
    /// Workspace settings are used for storing user, group and system settings of collections, categories and names.
    /// System settings are always shared among users and roles because they do not belong to a specific user.
    /// The shared flag determines whether group and user settings are open to be read and modified for other users and groups with the same role.
    /// Note that all users and roles have read access to shared settings, while only the user/role that created a shared setting(-s) can modify it/them.
    /// Be aware that group settings may be overridden by user settings with the same collection, category and name id.
    /// </summary>
    public interface IWorkspaceSetting : IDTO, IPlugin, IEntity, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging, ICloneable
    {

        /// <summary>
        /// Gets or sets the  items id (GUID).
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        object Id { get; set; }

        /// <summary>
        /// Gets the user (name).
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        string User { get; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        string Category { get; set; }

        /// <summary>
        /// Gets or sets the setting key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        string Key { get; set; }

        /// <summary>
        /// Gets or sets the setting value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        string Value { get; set; }

        /// <summary>
        /// Gets flag indicating whether the workspace setting will be shared (visible) to other users/roles.
        /// If <c>true</c> the settings will be visible to others who have the same role as the owner,
        /// although only the owner can edit the settings.
        /// </summary>
        bool Shared { get; }

    }

}
