using System;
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
    }
}
