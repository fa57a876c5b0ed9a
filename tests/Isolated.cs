using System;
using System.Collections.Generic;
using System.IO;
using LANNOLOR.Solutions.Generic;
using Xunit;
using Xunit.Sdk;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// Runs a test body in a fresh AppDomain, so the library's process-wide state (DssEntlib's one
    /// Initialize, Plugin's cached runtime.config and filters, DSSAppSetting's cache) starts anew
    /// and is not shared with other tests. The domain gets its own temp folder (Isolated.Dir) and,
    /// when given, an app.config with these appSettings.
    /// </summary>
    internal static class Isolated
    {
        public static void Run(CrossAppDomainDelegate body, string appSettings = null)
        {
            var dir = Path.Combine(Path.GetTempPath(), "lannolor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            if (appSettings != null)
            {
                setup.ConfigurationFile = Path.Combine(dir, "app.config");
                File.WriteAllText(setup.ConfigurationFile, "<configuration><appSettings>" + appSettings.Replace("{dir}", dir) + "</appSettings></configuration>");
            }
            var domain = AppDomain.CreateDomain("isolated", null, setup);
            try
            {
                domain.SetData("dir", dir);
                domain.SetData("body", body);
                domain.DoCallBack(_RunBody);
                // xunit's exceptions do not cross domains, so a failure comes back as text.
                var failure = (string)domain.GetData("failure");
                if (failure != null)
                    throw new XunitException(failure);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The domain's temp folder, deleted after the run.
        /// </summary>
        public static string Dir
        {
            get { return (string)AppDomain.CurrentDomain.GetData("dir"); }
        }

        /// <summary>
        /// Initializes DssEntlib for the domain, with debug logging on, into Dir/trace.log.
        /// </summary>
        public static string InitializeLog()
        {
            var trace = Path.Combine(Dir, "trace.log");
            DssEntlib.Initialize(new Dictionary<string, object> { { "EnableDebugLogging", true }, { "DebugLogPath", trace } }, false);
            return trace;
        }

        private static void _RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("failure", ex.ToString());
            }
        }
    }
}
