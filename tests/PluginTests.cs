/*
 * Tests how Plugin finds and creates the types listed in a runtime.config, in isolated domains
 * because Plugin caches the config and its filters. _UseRuntimeConfig writes a config naming three
 * IDTO entries from this assembly, one IPlugin entry, and one entry from Missing.dll, then points
 * RuntimeConfig at it. The tests cover instances per interface, entries that cannot be loaded,
 * include and exclude filters from appSettings and ExcludeManager, and exclusions read from a text
 * file split into sections.
 */
using System;
using System.IO;
using System.Linq;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// AlphaPlugin and BetaPlugin are IDTO types named in the config; NoSuchPlugin has no class, so
    /// it is listed but cannot be created.
    /// </summary>
    public class AlphaPlugin : IDTO
    {
        public object Id { get; set; }
        public Guid Version { get { return Guid.Empty; } }
    }

    public class BetaPlugin : AlphaPlugin
    {
    }

    public class GammaPlugin : IPlugin
    {
    }

    /// <summary>
    /// Plugins of this test assembly, found through a runtime.config in the isolated domain's folder.
    /// </summary>
    public class PluginTests
    {
        private static void _UseRuntimeConfig()
        {
            Isolated.InitializeLog();
            File.WriteAllText(Path.Combine(Isolated.Dir, "Host.runtime.config"),
                "<Runtime><Plugins>" +
                "<Plugin Name='LANNOLOR.Tests.AlphaPlugin' Type='LANNOLOR.Solutions.Generic.IDTO' Assembly='LANNOLOR.Tests.dll' />" +
                "<Plugin Name='LANNOLOR.Tests.BetaPlugin' Type='LANNOLOR.Solutions.Generic.IDTO' Assembly='LANNOLOR.Tests.dll' />" +
                "<Plugin Name='LANNOLOR.Tests.NoSuchPlugin' Type='LANNOLOR.Solutions.Generic.IDTO' Assembly='LANNOLOR.Tests.dll' />" +
                "<Plugin Name='LANNOLOR.Tests.GammaPlugin' Type='LANNOLOR.Solutions.Generic.IPlugin' Assembly='LANNOLOR.Tests.dll' />" +
                "<Plugin Name='Missing.DeltaPlugin' Type='LANNOLOR.Solutions.Generic.IDTO' Assembly='Missing.dll' />" +
                "</Plugins></Runtime>");
            // Without "runtime.config" in it, the name gets ".runtime.config" appended.
            Plugin.RuntimeConfig = Path.Combine(Isolated.Dir, "Host");
        }

        private static string _Names(System.Collections.Generic.IEnumerable<IPluginInfo> plugins)
        {
            // The namespace prefix is cut so the expected lists stay short.
            return string.Join(",", plugins.Select(p => p.Name.Replace("LANNOLOR.Tests.", "")));
        }

        [Fact]
        public void CreateAllInstancesCreatesThePluginsOfTheType()
        {
            Isolated.Run(() =>
            {
                // Nothing is found before the file is there, and its plugins once it is.
                Isolated.InitializeLog();
                Plugin.RuntimeConfig = Path.Combine(Isolated.Dir, "Host");
                Assert.Empty(Plugin.CreateAllInstances<IDTO>());
                _UseRuntimeConfig();
                var instances = Plugin.CreateAllInstances<IDTO>();
                // Only the two entries whose types exist give instances. NoSuchPlugin and the
                // Missing.dll entry give none.
                Assert.Equal(new[] { typeof(AlphaPlugin), typeof(BetaPlugin) }, instances.Select(i => i.GetType()));
                // Asking for a second interface selects only its own entries from the same cached
                // config.
                Assert.Equal("GammaPlugin", _Names(Plugin.GetAllPlugins<IPlugin>()));
                // Two threads asking for plugins of different types at once get their own.
                System.Threading.Tasks.Parallel.Invoke(
                    () => { for (int i = 0; i < 100; i++) Assert.Equal("AlphaPlugin,BetaPlugin,NoSuchPlugin", _Names(Plugin.GetAllPlugins<IDTO>())); },
                    () => { for (int i = 0; i < 100; i++) Assert.Equal("GammaPlugin", _Names(Plugin.GetAllPlugins<IPlugin>())); });
            });
        }

        [Fact]
        public void PluginsThatCannotBeLoadedAreSkipped()
        {
            Isolated.Run(() =>
            {
                _UseRuntimeConfig();
                var plugins = Plugin.GetAllPlugins<IDTO>();
                Assert.Equal("AlphaPlugin,BetaPlugin,NoSuchPlugin", _Names(plugins));
                // Only the Missing.dll entry records an exception. A type missing from a loaded
                // assembly is listed without one.
                var error = Assert.Single(Plugin.ExceptionList);
                Assert.Equal("Unable to load assembly - Missing.dll", error.Message);
                // plugins[2] is NoSuchPlugin, whose type does not exist, so no instance is made.
                Assert.Null(Plugin.CreateInstance<IDTO>(plugins[2]));
                // The date of last change comes from the write time of the assembly file the
                // plugins load from.
                Assert.Equal(File.GetLastWriteTime(typeof(AlphaPlugin).Assembly.Location), Plugin.GetDateOfLastChange());
            });
        }

        [Fact]
        public void IncludeAndExcludeFiltersMatchPartsOfNames()
        {
            Isolated.Run(() =>
            {
                _UseRuntimeConfig();
                var names = Plugin.GetAssemblyInfoList().SelectMany(a => a.PluginInfoList);
                // Filters match parts of names, case-insensitively. Beta and Delta are excluded,
                // and NoSuchPlugin matches no include, which leaves Alpha and Gamma.
                Assert.Equal("AlphaPlugin,GammaPlugin", _Names(names));
                Plugin.ExcludeManager("gamma");
                Assert.Equal("AlphaPlugin", _Names(Plugin.GetAssemblyInfoList().SelectMany(a => a.PluginInfoList)));
            }, "<add key='IncludePlugins' value='alpha;Beta;Gamma;Delta' /><add key='ExcludePlugins' value='BETA;Delta' />");
        }

        [Fact]
        public void DynamicPluginExcludeTakesTheNamesOfTheMatchingSection()
        {
            Isolated.Run(() =>
            {
                _UseRuntimeConfig();
                var file = Path.Combine(Isolated.Dir, "dynamic.txt");
                // Sections are headed type:name, and the names listed under them may be full or
                // short. The section name matches case-insensitively, as admin finds role:Admin.
                File.WriteAllText(file, "[role:Admin]\nLANNOLOR.Tests.AlphaPlugin\n\n[workspace:Admin]\nBetaPlugin\n[role:Guest]\nBetaPlugin\n");
                Plugin.DynamicPluginExclude(Plugin.DynamicPluginDisableType.RoleBased, "admin", file);
                // A role-based call reads only role sections, so the workspace section's
                // BetaPlugin stays. The later workspace call removes it, showing that exclusions
                // add up across calls.
                Assert.Equal("BetaPlugin,NoSuchPlugin", _Names(Plugin.GetAllPlugins<IDTO>()));
                Plugin.DynamicPluginExclude(Plugin.DynamicPluginDisableType.WorkspaceBased, "Admin", file);
                Assert.Equal("NoSuchPlugin", _Names(Plugin.GetAllPlugins<IDTO>()));
            });
        }
    }
}
