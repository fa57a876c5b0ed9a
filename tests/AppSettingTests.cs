/*
 * Tests that DSSAppSetting reads typed values from a per-product config file in the AppDomain's
 * base folder. _Config writes a minimal configuration file holding the given appSettings XML.
 * _WithProduct writes such a file named after the isolated folder, initializes logging, runs the
 * test body and deletes the file even if the body throws. The first two facts check parsed values
 * and fallbacks to defaults. The third compiles a small executable, writes configs beside it, runs
 * it with --app and checks both its output and its trace file.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// DSSAppSetting reads &lt;product&gt;.Config from the AppDomain's base folder: under the test
    /// host, the test output folder.
    /// </summary>
    public class AppSettingTests
    {
        /// <summary>
        /// The appSettings text is inserted verbatim, so callers pass add elements with
        /// single-quoted attributes; an existing file of that name is overwritten.
        /// </summary>
        private static string _Config(string dir, string product, string appSettings)
        {
            var file = Path.Combine(dir, product + ".Config");
            File.WriteAllText(file, "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            return file;
        }

        /// <summary>
        /// Runs the body with a product, named after the isolated domain, whose config holds these
        /// appSettings.
        /// </summary>
        private static void _WithProduct(string appSettings, Action<string> body)
        {
            // The product takes the last segment of the isolated folder path as its name, so the
            // config file is looked up under that name.
            var product = Path.GetFileName(Isolated.Dir);
            var file = _Config(AppDomain.CurrentDomain.BaseDirectory, product, appSettings);
            try
            {
                // Logging starts inside the try, so the config file is still deleted if
                // initialization throws.
                Isolated.InitializeLog();
                body(product);
            }
            finally
            {
                // The base folder is shared by every test, so the file must not outlive this run.
                File.Delete(file);
            }
        }

        [Fact]
        public void ValuesAreReadFromTheProductConfig()
        {
            // One key per typed getter: string, int, bool, a font given as family and point size,
            // and a color name.
            Isolated.Run(() => _WithProduct("<add key='Text' value='hello' /><add key='Count' value='7' />" +
                "<add key='Flag' value='true' /><add key='Font' value='Arial, 12pt' /><add key='Color' value='Red' />", product =>
            {
                Assert.Equal("hello", DSSAppSetting.GetStringValue(product, "Text", "none"));
                Assert.Equal(7, DSSAppSetting.GetIntValue(product, "Count", 1));
                Assert.True(DSSAppSetting.GetBoolValue(product, "Flag", false));
                // A size of 12 can only come from "Arial, 12pt"; the default "Courier New, 8pt"
                // would give 8.
                Assert.Equal(12f, DSSAppSetting.GetFontValue(product, "Font", "Courier New, 8pt").Size);
                Assert.Equal(Color.Red, DSSAppSetting.GetColorValue(product, "Color", "Blue"));
            }));
        }

        [Fact]
        public void MissingKeysAndUnreadableValuesGiveTheDefault()
        {
            // Each key is present but holds a value its getter cannot parse, and Text is absent.
            Isolated.Run(() => _WithProduct("<add key='Count' value='seven' /><add key='Flag' value='maybe' />" +
                "<add key='Font' value='Arial, big' /><add key='Color' value='Reddish' />", product =>
            {
                Assert.Equal("none", DSSAppSetting.GetStringValue(product, "Text", "none"));
                // A product with no config file gives the default rather than throwing.
                Assert.Equal("none", DSSAppSetting.GetStringValue("NoSuchProduct", "Text", "none"));
                Assert.Equal(1, DSSAppSetting.GetIntValue(product, "Missing", 1));
                // "seven" is not an int, so the default 1 is returned.
                Assert.Equal(1, DSSAppSetting.GetIntValue(product, "Count", 1));
                Assert.True(DSSAppSetting.GetBoolValue(product, "Flag", true));
                // "Arial, big" has no readable size, so the default font string is used and the
                // size is 8.
                Assert.Equal(8f, DSSAppSetting.GetFontValue(product, "Font", "Courier New, 8pt").Size);
                Assert.Equal(Color.Blue, DSSAppSetting.GetColorValue(product, "Color", "Blue"));
            }));
        }

        /// <summary>
        /// "--app" comes from the command line, so a small program is built in the isolated folder
        /// and started with it.
        /// </summary>
        [Fact]
        public void AppArgumentOverridesTheCoreConfigAndNamesTheTrace()
        {
            Isolated.Run(() =>
            {
                var dir = Isolated.Dir;
                // The host references the library, which needs the logging assembly at run time,
                // so both are copied beside Host.exe.
                foreach (var dll in new[] { "LANNOLOR.Solutions.Generic.dll", "Microsoft.Practices.EnterpriseLibrary.dll" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(dir, dll));
                var options = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", Path.Combine(dir, "LANNOLOR.Solutions.Generic.dll") },
                    Path.Combine(dir, "Host.exe")) { GenerateExecutable = true };
                // The host prints the core product's A and B and then Other's A, in that order,
                // and passes an exception to DssEntlib.HandleException so that it is written to a
                // trace.
                var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                    @"using LANNOLOR.Solutions.Generic; static class P { static void Main() {
                    System.Console.Write(DSSAppSetting.GetStringValue(""LANNOLOR.Solutions.Core"", ""A"", """")
                        + DSSAppSetting.GetStringValue(""LANNOLOR.Solutions.Core"", ""B"", """") + DSSAppSetting.GetStringValue(""Other"", ""A"", """"));
                    DssEntlib.HandleException(new System.Exception(""boom"")); } }");
                // Without this check, a compile error would only show up later as a failed process
                // start.
                Assert.Empty(result.Errors);
                // The core config sets both A and B, while Sample, named by --app, sets only A, so
                // only A can change.
                _Config(dir, "LANNOLOR.Solutions.Core", "<add key='A' value='core' /><add key='B' value='core' />");
                _Config(dir, "Other", "<add key='A' value='other' />");
                _Config(dir, "Sample", "<add key='A' value='sample' />");

                var start = new ProcessStartInfo("mono", "Host.exe --app Sample")
                    { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
                // TMPDIR sets the child's temp path to the isolated folder, so the trace file is
                // written under dir.
                start.EnvironmentVariables["TMPDIR"] = dir;
                using (var process = Process.Start(start))
                {
                    // Only the core product's values are overridden by the app's config.
                    Assert.Equal("samplecoreother", process.StandardOutput.ReadToEnd());
                    // Standard output is read to the end before waiting, so the child cannot block
                    // on a full pipe.
                    process.WaitForExit();
                }
                // The trace file is named after the --app value, and the exception's type and
                // message must appear in it.
                Assert.Contains("System.Exception: boom", File.ReadAllText(Path.Combine(dir, "DHIDSS", "Sample.trace")));
            });
        }
    }
}
