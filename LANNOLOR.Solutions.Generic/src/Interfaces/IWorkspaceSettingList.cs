using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic.Interfaces
{

    /// <summary>
    /// Interface for the <see cref="WorkspaceSettingList"/> class.
    /// </summary>
    public interface IWorkspaceSettingList
    {

        /// <summary>
        /// Gets value with specified <paramref name="category"/> and <paramref name="key"/>.
        /// This method is implemented to serve as interface for accessing the IWorkspaceSettingList, 
        /// very probably by third-party code in the future, so it is exposed to access settings.
        /// </summary>
        /// <param name="category">Category name.</param>
        /// <param name="key">Key name.</param>
        /// <returns>Value with specified <paramref name="category"/> and <paramref name="key"/>.</returns>
        string GetValue(string category, string key);

        /// <summary>
        /// Gets all categories.
        /// </summary>
        /// <exception cref="Exception">Thrown if categories could not be fetched.</exception>
        List<string> GetAllCategories();

        /// <summary>
        /// Gets workspace settings by user role.
        /// Obsolete.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <exception cref="Exception">Thrown if workspace settings could not be fetched.</exception>
        IList<IWorkspaceSetting> GetWorkspaceSettings(string category);

        /// <summary>
        /// Updates the provided list of workspace settings.
        /// </summary>
        /// <returns>List of <see cref="WorkspaceSetting"/> objects.</returns>
        /// <exception cref="Exception">Thrown if workspace settings could not be updated.</exception>
        void Update(IList<IWorkspaceSetting> entityList);

        /// <summary>
        /// Updates the provided workspace setting.
        /// </summary>
        /// <returns>List of <see cref="WorkspaceSetting"/> objects.</returns>
        /// <exception cref="Exception">Thrown if workspace setting could not be updated.</exception>
        void Update(IWorkspaceSetting entity);

        /// <summary>
        /// Adds the specified list of workspace settings.
        /// </summary>
        /// <exception cref="Exception">Thrown if one of the workspace settings in <paramref name="entityList"/> gives error when inserted.</exception>
        /// <param name="entityList">The entity list.</param>
        void Add(IList<IWorkspaceSetting> entityList);

        /// <summary>
        /// Adds the specified workspace setting.
        /// </summary>
        /// <exception cref="Exception">Thrown if <paramref name="entity"/> gives error when inserted.</exception>
        /// <param name="entity">The entity.</param>
        void Add(IWorkspaceSetting entity);

        /// <summary>
        /// Deletes the specified list of workspace settings.
        /// </summary>
        /// <exception cref="Exception">Thrown if one of the workspace settings in <paramref name="entityList"/> could not be deleted.</exception>
        /// <param name="entityList">The list settings to delete.</param>
        void Delete(IList<IWorkspaceSetting> entityList);

        /// <summary>
        /// Deletes the specified workspace setting.
        /// </summary>
        /// <exception cref="Exception">Thrown if <paramref name="entity"/> could not be deleted.</exception>
        /// <param name="entity"></param>
        void Delete(IWorkspaceSetting entity);

        /// <summary>Fetches all.</summary>
        /// <returns></returns>
        ///  <remarks>
        ///  These data are fetched from db layer.
        ///  They are not filtered according to viewing permissions.
        ///  Direct use of this method is not recommended.
        ///  For practical use instead use method GetActiveUserWorkspaceSettings.
        ///  </remarks>
        IList<IWorkspaceSetting> FetchAll();

        /// <summary>Gets all active user workspace settings. Use this and not method FetchAll for filtered list of settings.</summary>
        /// <param name="category">The category of workspace settings for filtering. Use string.Empty to fetch all.</param>
        /// <returns></returns>
        IList<IWorkspaceSetting> GetActiveUserWorkspaceSettings(string category);

        /// <summary>
        /// Creates a (non-shared) workspace setting. Shared flag must be specified for creating shared workspace setting.
        /// </summary>
        /// <returns></returns>
        IWorkspaceSetting CreateNew();

        /// <summary>
        /// Creates a new user (non-shared) or group (shared) workspace setting. This depends on the provided <see cref="shared"/> flag.
        /// </summary>
        /// <param name="shared">If <c>true</c> the settings will be group settings. These settings will be available to all users with the same user role (group).
        /// If <c>false</c> the settings will be user settings. 
        /// </param>
        /// <returns>User (non-shared) or shared (group) setting.</returns>
        IWorkspaceSetting CreateNew(bool shared);

        /// <summary>
        /// Occurs when a workspace setting has been added.
        /// </summary>
        event EventHandler<EventArgs<IWorkspaceSetting>> Added;

        /// <summary>
        /// Occurs when a workspace setting has been deleted.
        /// </summary>
        event EventHandler<EventArgs<IWorkspaceSetting>> Deleted;

        /// <summary>
        /// Occurs when a workspace setting has been updated.
        /// </summary>
        event EventHandler<EventArgs<IWorkspaceSetting>> Updated;

        /// <summary>Gets a setting. The setting can either a user setting or a group setting depending on the Shared flag.</summary>
        /// <param name="category">The category.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        IWorkspaceSetting GetSetting(string category, string key);

    }

}
