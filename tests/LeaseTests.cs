using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using LANNOLOR.Solutions.Generic;
using LANNOLOR.Solutions.Generic.Interfaces;
using Xunit;

#pragma warning disable 67 // events of the test application are never raised

namespace LANNOLOR.Tests
{
    public class LeaseTests
    {
        [Fact]
        public void CreateLeaseWritesTheUserAndWorkspaceToATempFile()
        {
            var before = DateTime.Now.Ticks;
            var lease = DssLease.CreateLease(new TestApplication());
            var path = Path.Combine(Path.GetTempPath(), lease);
            try
            {
                Assert.Equal("ann:North", File.ReadAllText(path));
                // Time in hex ticks, then the process id in hex, in a lower-case Guid shape.
                var parts = lease.Split('-');
                Assert.Equal(5, parts.Length);
                Assert.InRange(long.Parse(parts[0], NumberStyles.HexNumber), before, DateTime.Now.Ticks);
                Assert.Equal(Process.GetCurrentProcess().Id, int.Parse(parts[1], NumberStyles.HexNumber));
                Assert.Equal(lease.ToLowerInvariant(), lease);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CreateLease2AddsAWorkspaceSettingWithTheEncryptedLease()
        {
            var app = new TestApplication();
            var before = DateTime.UtcNow.Ticks;
            var lease = DssLease.CreateLease2(app);

            Assert.StartsWith("@4E1D@", lease);
            var info = Security.Decrypt(lease.Substring(6)).Split(':');
            Assert.Equal(new[] { "ann", "North" }, new[] { info[1], info[2] });
            var ticks = long.Parse(info[0], NumberStyles.HexNumber);
            Assert.InRange(ticks, before, DateTime.UtcNow.Ticks);
            var setting = Assert.Single(app.Settings.Items);
            Assert.Equal("LANNOLOR.Solutions.Application", setting.Category);
            Assert.Equal(lease, setting.Key);
            Assert.Equal(ticks, long.Parse(setting.Value));
        }
    }

    /// <summary>
    /// The caller's application: a user logged in to a workspace, with workspace settings kept in
    /// memory. Members a lease does not use return defaults.
    /// </summary>
    public class TestApplication : IApplication
    {
        public TestSettingList Settings = new TestSettingList();

        public string ActiveUser => "ann";
        public string ActiveWorkspace => "North";
        public IWorkspaceSettingList WorkspaceSettings => Settings;

        public IShell Shell => null;
        public IModules Modules => null;
        public ITools Tools => null;
        public IToolListPersist ToolList => null;
        public string LoggedInUserRole => null;
        public bool IsAdminUser => false;
        public string AppRoot => null;
        public string ActiveConnection => null;
        public IList<IEntityProvider> EntityProviders => null;
        public IEntityTypeList EntityTypeList => null;
        public IEntityDescriptionList EntityDescriptionList => null;
        public int MaxAllowedLoginAttempts => 0;
        public string Database => null;
        public List<string> Connections => null;
        public IGlobalSettingList GlobalSettings => null;
        public IUserSettingList UserSettings => null;
        public RunMode RunMode => RunMode.HasNoDatabase;
        public ILicenseProvider LicenseProvider => null;
        public string GetConnectionInformationByName(string connectionName) => null;
        public bool SetConnection(string connectionInfo) => false;
        public bool SetConnection(Dictionary<string, string> connectionParams) => false;
        public bool SetConnectionFromToken(string token) => false;
        public bool TestOpenConnection(out string error) { error = null; return false; }
        public void Login(string username, string password, string workspaceName) { }
        public void LoginFromToken(string token) { }
        public void Logoff() { }
        public IList<string> GetAllWorkspaces() => null;
        public void ShutDown() { }
        public void StartUp() { }
        public void RegisterEntityProvider(IEntityProvider provider) { }
        public IEntityProvider GetEntityProvider<T>() where T : IEntity => null;
        public IEntityProvider GetEntityProvider(Type entityType) => null;
        public IEntityProvider GetEntityProvider(string entityTypeName) => null;
        public void RaisePluginLoadFailedEvent(string message) { }
        public bool IsWindowsAccountTrusted(string account) => false;
        public void LogonSSO(string workspace) { }
        public void LogonWithLease(string lease, string workspace) { }
        public string ActiveConnectionResolved(string hostname) => null;
        public event EventHandler<NameEventArgs> WorkspaceActivated, UserLoggingIn, UserLoggedIn, UserLoggingOff, UserLoggedOff;
        public event EventHandler ApplicationStartUp, ApplicationShutDown, ComponentsLoading, ComponentsLoaded, ModulesLoading, ModulesLoaded, ToolsLoading, ToolsLoaded;
        public event EventHandler<LoadEventArgs> PluginLoadFailed;
        public event EventHandler<EventArgs> DBConnectionBroken;
    }

    public class TestSettingList : IWorkspaceSettingList
    {
        public List<IWorkspaceSetting> Items = new List<IWorkspaceSetting>();

        public IWorkspaceSetting CreateNew() => new TestSetting();
        public void Add(IWorkspaceSetting entity) => Items.Add(entity);

        public string GetValue(string category, string key) => null;
        public List<string> GetAllCategories() => null;
        public IList<IWorkspaceSetting> GetWorkspaceSettings(string category) => null;
        public void Update(IList<IWorkspaceSetting> entityList) { }
        public void Update(IWorkspaceSetting entity) { }
        public void Add(IList<IWorkspaceSetting> entityList) { }
        public void Delete(IList<IWorkspaceSetting> entityList) { }
        public void Delete(IWorkspaceSetting entity) { }
        public IList<IWorkspaceSetting> FetchAll() => null;
        public IList<IWorkspaceSetting> GetActiveUserWorkspaceSettings(string category) => null;
        public IWorkspaceSetting CreateNew(bool shared) => null;
        public IWorkspaceSetting GetSetting(string category, string key) => null;
        public event EventHandler<EventArgs<IWorkspaceSetting>> Added, Deleted, Updated;
    }

    public class TestSetting : IWorkspaceSetting
    {
        public string Category { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

        public object Id { get; set; }
        public Guid Version { get; set; }
        public string User => null;
        public bool Shared => false;
        public bool IsModified => false;
        public bool UseChangeLog { get; set; }
        public void BeginVersionUpdate() { }
        public void EndVersionUpdate() { }
        public void SetModified(bool modified) { }
        public object Clone() => MemberwiseClone();
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
    }
}
