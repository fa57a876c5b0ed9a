/*
 * Contract for the host application object. It exposes the shell, the modules and tools, the
 * logged-in user, role, workspace and connection, the global, workspace and user settings, and the
 * registered entity providers. It also declares connection setup, login variants (password, token,
 * SSO, lease), logoff, startup and shutdown. Most lifecycle steps have a pair of events with -ing
 * and -ed names, such as UserLoggingIn/UserLoggedIn and ModulesLoading/ModulesLoaded. Entity
 * providers are added through RegisterEntityProvider and found again by generic type, by Type or
 * by type name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using LANNOLOR.Solutions.Generic.Interfaces;

namespace LANNOLOR.Solutions.Generic 
{
		public interface IApplication
    {
        IShell Shell { get; }
        IModules Modules { get; }
    		ITools Tools { get; }
				IToolListPersist ToolList { get; }
        string LoggedInUserRole { get; }
        bool IsAdminUser { get; }

        string AppRoot { get; }
        string ActiveUser { get; }
        string ActiveWorkspace { get; }
				string ActiveConnection { get; }

				IList<IEntityProvider> EntityProviders { get; }
				IEntityTypeList EntityTypeList { get; }
				IEntityDescriptionList EntityDescriptionList { get; }
				int MaxAllowedLoginAttempts { get; }

        //app properties
        string Database { get; }

        List<string> Connections { get; }

				/// <summary>
				/// Returns global settings.
				/// </summary>
				IGlobalSettingList GlobalSettings { get; }

				/// <summary>
				/// Returns workspace settings.
				/// </summary>
				IWorkspaceSettingList WorkspaceSettings { get; }

				/// <summary>
				/// Returns user settings.
				/// </summary>
				IUserSettingList UserSettings { get; }
				
				RunMode RunMode { get; }
				//app methods
        string GetConnectionInformationByName(string connectionName);
        /// <summary>
        /// The three SetConnection-style members take the connection as one string, as name/value
        /// parameters or as a token, and each returns a bool result.
        /// </summary>
        bool SetConnection(string connectionInfo); 
        bool SetConnection(Dictionary<string, string> connectionParams);
				bool SetConnectionFromToken(string token);

        /// <summary>
        /// The error text comes back through the out parameter, next to the boolean result.
        /// </summary>
        bool TestOpenConnection(out string error);

        void Login(string username, string password, string workspaceName);
				void LoginFromToken(string token);
				void Logoff();

				IList<string> GetAllWorkspaces();

        void ShutDown();
        void StartUp();
				
				void RegisterEntityProvider(IEntityProvider provider);
				/// <summary>
				/// The generic overload is constrained to IEntity. The Type and string overloads
				/// cover cases where the entity type is known only at run time.
				/// </summary>
				IEntityProvider GetEntityProvider<T>() where T : IEntity;
				IEntityProvider GetEntityProvider(Type entityType);
				IEntityProvider GetEntityProvider(string entityTypeName);
        /// <summary>
        /// These user and workspace events pass a NameEventArgs; the plain EventHandler events
        /// below pass no extra data.
        /// </summary>
        event EventHandler<NameEventArgs> WorkspaceActivated;
        event EventHandler<NameEventArgs> UserLoggingIn;
        event EventHandler<NameEventArgs> UserLoggedIn;
        event EventHandler<NameEventArgs> UserLoggingOff;
        event EventHandler<NameEventArgs> UserLoggedOff;
        event EventHandler ApplicationStartUp;
        event EventHandler ApplicationShutDown;

        event EventHandler ComponentsLoading;
        event EventHandler ComponentsLoaded;

        event EventHandler ModulesLoading;
        event EventHandler ModulesLoaded;

        event EventHandler ToolsLoading;
        event EventHandler ToolsLoaded;

				/// <summary>
				/// Pairs with PluginLoadFailed. C# events can only be raised from inside their
				/// declaring type, so this method lets other code raise that event with a message.
				/// </summary>
				void RaisePluginLoadFailedEvent(string message);
				event EventHandler<LoadEventArgs> PluginLoadFailed;

        ILicenseProvider LicenseProvider { get; }

				bool IsWindowsAccountTrusted(string account);

				void LogonSSO(string workspace);
				void LogonWithLease(string lease, string workspace);

				string ActiveConnectionResolved(string hostname);

				/// <summary>
				/// Declared as EventHandler&lt;EventArgs&gt;, so handlers get no details about the
				/// broken connection.
				/// </summary>
				event EventHandler<EventArgs> DBConnectionBroken;
    }
}
