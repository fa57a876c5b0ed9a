/*
 * Checks the two lease forms that DssLease builds for an application. CreateLease writes the user
 * and workspace, joined by a colon, to a temp file whose name is the lease. The lease has a Guid
 * shape whose first two groups hold local-time ticks and the process id, both in hex. CreateLease2
 * returns a prefixed encrypted string, which Security.Decrypt turns into ticks, user and
 * workspace. It also stores the lease as a workspace setting whose value is the same ticks.
 * TestApplication, TestSettingList and TestSetting implement the host interfaces with a fixed user
 * and workspace and a list that records added settings; the remaining members return defaults or
 * do nothing.
 */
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
            // Ticks are read before the call, so the time in the lease can be bounded on both
            // sides.
            var before = DateTime.Now.Ticks;
            var lease = DssLease.CreateLease(new TestApplication());
            var path = Path.Combine(Path.GetTempPath(), lease);
            try
            {
                Assert.Equal("ann:North", File.ReadAllText(path));
                // Time in hex ticks, then the process id in hex, in a lower-case Guid shape.
                var parts = lease.Split('-');
                // Split on dashes, the lease has five groups, as a Guid does.
                Assert.Equal(5, parts.Length);
                // CreateLease is bounded with local time, while CreateLease2 below is bounded with
                // UtcNow.
                Assert.InRange(long.Parse(parts[0], NumberStyles.HexNumber), before, DateTime.Now.Ticks);
                Assert.Equal(Process.GetCurrentProcess().Id, int.Parse(parts[1], NumberStyles.HexNumber));
                // All hex digits are lower case, so the lease equals its own lower-case form.
                Assert.Equal(lease.ToLowerInvariant(), lease);
            }
            finally
            {
                // The lease file is removed even when an assertion fails.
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
            // The first six characters are a fixed prefix and the rest is decrypted. The result
            // splits on colons into ticks, user and workspace, in that order.
            var info = Security.Decrypt(lease.Substring(6)).Split(':');
            Assert.Equal(new[] { "ann", "North" }, new[] { info[1], info[2] });
            var ticks = long.Parse(info[0], NumberStyles.HexNumber);
            Assert.InRange(ticks, before, DateTime.UtcNow.Ticks);
            // Assert.Single also proves that exactly one setting was added.
            var setting = Assert.Single(app.Settings.Items);
            Assert.Equal("LANNOLOR.Solutions.Application", setting.Category);
            Assert.Equal(lease, setting.Key);
            // The same ticks appear in hex inside the lease and in decimal in the setting's value.
            Assert.Equal(ticks, long.Parse(setting.Value));
        }
    }

    /// <summary>
    /// The caller's application: a user in a workspace, with the workspace settings kept in a list.
    /// Members a lease does not use return defaults.
    /// </summary>
    public class TestApplication : IApplication
    {
        /// <summary>
        /// Public so the tests can read back what the lease added.
        /// </summary>
        public TestSettingList Settings = new TestSettingList();
        public string ActiveUser => "ann";
        public string ActiveWorkspace => "North";
        /// <summary>
        /// WorkspaceSettings returns this same list, so settings added through the interface land
        /// in Settings.
        /// </summary>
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
        public string GetConnectionInformationByName(string s) => null;
        public bool SetConnection(string s) => false;
        public bool SetConnection(Dictionary<string, string> d) => false;
        public bool SetConnectionFromToken(string s) => false;
        public bool TestOpenConnection(out string s) { s = null; return false; }
        public void Login(string u, string p, string w) { }
        public void LoginFromToken(string s) { }
        public void Logoff() { }
        public IList<string> GetAllWorkspaces() => null;
        public void ShutDown() { }
        public void StartUp() { }
        public void RegisterEntityProvider(IEntityProvider p) { }
        public IEntityProvider GetEntityProvider<T>() where T : IEntity => null;
        public IEntityProvider GetEntityProvider(Type t) => null;
        public IEntityProvider GetEntityProvider(string s) => null;
        public void RaisePluginLoadFailedEvent(string s) { }
        public bool IsWindowsAccountTrusted(string s) => false;
        public void LogonSSO(string s) { }
        public void LogonWithLease(string l, string w) { }
        public string ActiveConnectionResolved(string s) => null;
        public event EventHandler<NameEventArgs> WorkspaceActivated, UserLoggingIn, UserLoggedIn, UserLoggingOff, UserLoggedOff;
        public event EventHandler ApplicationStartUp, ApplicationShutDown, ComponentsLoading, ComponentsLoaded, ModulesLoading, ModulesLoaded, ToolsLoading, ToolsLoaded;
        public event EventHandler<LoadEventArgs> PluginLoadFailed;
        public event EventHandler<EventArgs> DBConnectionBroken;
    }

    public class TestSettingList : IWorkspaceSettingList
    {
        public List<IWorkspaceSetting> Items = new List<IWorkspaceSetting>();
        /// <summary>
        /// CreateNew returns an empty TestSetting for the caller to fill before passing it to Add.
        /// </summary>
        public IWorkspaceSetting CreateNew() => new TestSetting();
        public void Add(IWorkspaceSetting s) => Items.Add(s);

        /// <summary>
        /// These lookups return null or do nothing; the tests read Items directly instead.
        /// </summary>
        public string GetValue(string c, string k) => null;
        public List<string> GetAllCategories() => null;
        public IList<IWorkspaceSetting> GetWorkspaceSettings(string c) => null;
        public void Update(IList<IWorkspaceSetting> l) { }
        public void Update(IWorkspaceSetting s) { }
        public void Add(IList<IWorkspaceSetting> l) { }
        public void Delete(IList<IWorkspaceSetting> l) { }
        public void Delete(IWorkspaceSetting s) { }
        public IList<IWorkspaceSetting> FetchAll() => null;
        public IList<IWorkspaceSetting> GetActiveUserWorkspaceSettings(string c) => null;
        public IWorkspaceSetting CreateNew(bool shared) => null;
        public IWorkspaceSetting GetSetting(string c, string k) => null;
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
        public void SetModified(bool m) { }
        /// <summary>
        /// MemberwiseClone gives a shallow copy, so reference-typed values such as Id are shared
        /// with the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
    }
}
