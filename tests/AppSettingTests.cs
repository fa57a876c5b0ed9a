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
    /// DSSAppSetting reads &lt;product&gt;.Config from the AppDomain's base folder, which under the
    /// test host is the test output folder.
    /// </summary>
    public class AppSettingTests
    {
        /// <summary>
        /// Writes a product config with these appSettings beside the program, runs the body with the
        /// product's name and deletes the file.
        /// </summary>
        private static void _WithConfig(string appSettings, Action<string> body)
        {
            var product = Path.GetFileName(Isolated.Dir);
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, product + ".Config");
            File.WriteAllText(file, "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            try
            {
                Isolated.InitializeLog();
                body(product);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ValuesAreReadFromTheProductConfig()
        {
            Isolated.Run(() => _WithConfig(
                "<add key='Text' value='hello' /><add key='Count' value='7' /><add key='Flag' value='true' />" +
                "<add key='Font' value='Arial, 12pt' /><add key='Color' value='Red' />", product =>
            {
                Assert.Equal("hello", DSSAppSetting.GetStringValue(product, "Text", "none"));
                Assert.Equal(7, DSSAppSetting.GetIntValue(product, "Count", 1));
                Assert.True(DSSAppSetting.GetBoolValue(product, "Flag", false));
                Assert.Equal(12f, DSSAppSetting.GetFontValue(product, "Font", "Courier New, 8pt").Size);
                Assert.Equal(Color.Red, DSSAppSetting.GetColorValue(product, "Color", "Blue"));
            }));
        }

        [Fact]
        public void MissingKeysAndUnreadableValuesGiveTheDefault()
        {
            Isolated.Run(() => _WithConfig(
                "<add key='Count' value='seven' /><add key='Flag' value='maybe' />" +
                "<add key='Font' value='Arial, big' /><add key='Color' value='Reddish' />", product =>
            {
                Assert.Equal("none", DSSAppSetting.GetStringValue(product, "Text", "none"));
                Assert.Equal("none", DSSAppSetting.GetStringValue("NoSuchProduct", "Text", "none"));
                Assert.Equal(1, DSSAppSetting.GetIntValue(product, "Missing", 1));
                Assert.Equal(1, DSSAppSetting.GetIntValue(product, "Count", 1));
                Assert.True(DSSAppSetting.GetBoolValue(product, "Flag", true));
                Assert.Equal(8f, DSSAppSetting.GetFontValue(product, "Font", "Courier New, 8pt").Size);
                Assert.Equal(Color.Blue, DSSAppSetting.GetColorValue(product, "Color", "Blue"));
            }));
        }

        /// <summary>
        /// "--app" comes from the command line, so a small program is built and started with it.
        /// </summary>
        [Fact]
        public void AppArgumentOverridesTheCoreConfigAndNamesTheTrace()
        {
            var dir = Path.Combine(Path.GetTempPath(), "lannolor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "tmp"));
            try
            {
                foreach (var dll in new[] { "LANNOLOR.Solutions.Generic.dll", "Microsoft.Practices.EnterpriseLibrary.dll" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(dir, dll));
                var options = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", Path.Combine(dir, "LANNOLOR.Solutions.Generic.dll") },
                    Path.Combine(dir, "Host.exe")) { GenerateExecutable = true };
                var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                    "using LANNOLOR.Solutions.Generic; static class P { static void Main() {" +
                    " System.Console.Write(DSSAppSetting.GetStringValue(DSSAppSetting.CoreConfig, \"A\", \"-\") + DSSAppSetting.GetStringValue(DSSAppSetting.CoreConfig, \"B\", \"-\")" +
                    " + DSSAppSetting.GetStringValue(\"Other\", \"A\", \"-\"));" +
                    " DssEntlib.HandleException(new System.Exception(\"boom\")); } }");
                Assert.Empty(result.Errors);
                Action<string, string> config = (name, settings) => File.WriteAllText(Path.Combine(dir, name + ".Config"),
                    "<configuration><appSettings>" + settings + "</appSettings></configuration>");
                config("LANNOLOR.Solutions.Core", "<add key='A' value='core' /><add key='B' value='core' />");
                config("Other", "<add key='A' value='other' />");
                config("Sample", "<add key='A' value='sample' />");

                var start = new ProcessStartInfo("mono", "Host.exe --app Sample")
                    { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
                start.EnvironmentVariables["TMPDIR"] = Path.Combine(dir, "tmp");
                string output;
                using (var process = Process.Start(start))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }

                // Only the core product is overridden by the app's config.
                Assert.Equal("samplecoreother", output);
                // The trace is named after the app, and with debug logging off only the error is in it.
                var trace = File.ReadAllText(Path.Combine(dir, "tmp", "DHIDSS", "Sample.trace"));
                Assert.Contains("System.Exception: boom", trace);
                Assert.DoesNotContain("Loading Product", trace);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
