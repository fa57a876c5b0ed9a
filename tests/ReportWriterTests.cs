/*
 * Drives the text report writer only through IReportWriter and its settings, properties, handle
 * and settings-control interfaces. Most tests build settings by deserializing an XML fragment and
 * generate a report named letter from a UTF-8 template and a binding dictionary. They then check
 * the written file, its location and the warnings. Output goes to a temporary folder per test
 * instance that Dispose removes, and other tests cover plugin discovery, XML round trips, the
 * property grid view, two-way binding of the settings control and template editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LANNOLOR.Solutions.Generic;
using LANNOLOR.Solutions.ReportManager.Interfaces;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// The TextReportWriter plug-in, used through its interfaces as examples/ReportHost uses it.
    /// </summary>
    public class ReportWriterTests : IDisposable
    {
        private readonly IReportWriter _writer = new TextReportWriter.TextReportWriter();
        /// <summary>
        /// A fresh GUID in the folder name keeps repeated or parallel runs from sharing output
        /// files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The guard covers tests that never write to the folder, and the recursive delete also
            // removes subfolders such as the one made for MarkReadonly.
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        private IReportWriterSettings _Settings(string outputFolder, bool markReadonly = false)
        {
            var settings = _writer.CreateReportWriterSettings();
            // The bool is concatenated with its default ToString, so the XML holds True or False,
            // the same form the settings round-trip test expects.
            settings.Deserialize(_Xml("<Settings><OutputFolder>" + outputFolder + "</OutputFolder><MarkReadonly>" + markReadonly + "</MarkReadonly></Settings>"));
            return settings;
        }

        private IReportHandle _Generate(string template, Dictionary<string, object> bindings, IReportWriterSettings settings, string author = null, string title = null)
        {
            var properties = _writer.CreateReportProperties();
            properties.Author = author;
            properties.Title = title;
            // The template goes in as UTF-8 bytes, and the name letter is what the expected output
            // file letter.txt is named after.
            return _writer.Generate("letter", Encoding.UTF8.GetBytes(template), bindings, properties, settings);
        }

        private static XmlElement _Xml(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        private static string _ToXml(IDssSerializable serializable)
        {
            var element = _Xml("<X />");
            serializable.Serialize(element);
            // InnerXml gives only the children Serialize wrote into the throwaway X element, so
            // comparisons ignore the wrapper.
            return element.InnerXml;
        }

        [Fact]
        public void HostFindsTheWriterThroughPluginWithItsIdentityAndIcons()
        {
            // Plugin.RuntimeConfig and Plugin.ExceptionList are static members shared by every
            // test, so this test changes them only inside Isolated.Run and keeps the config under
            // Isolated.Dir.
            Isolated.Run(() =>
            {
                Isolated.InitializeLog();
                Plugin.RuntimeConfig = Path.Combine(Isolated.Dir, "runtime.config");
                // The config names one plugin by assembly file, full type name and the interface
                // it implements, so CreateAllInstances should return exactly one writer and record
                // no exception.
                File.WriteAllText(Plugin.RuntimeConfig, "<Plugins><Plugin Assembly='TextReportWriter.dll' Name='TextReportWriter.TextReportWriter' Type='LANNOLOR.Solutions.ReportManager.Interfaces.IReportWriter' /></Plugins>");
                var writer = Assert.Single(Plugin.CreateAllInstances<IReportWriter>());
                Assert.Empty(Plugin.ExceptionList);
                Assert.Equal(new Guid("BD3F26EA-EAD1-4354-8356-70361A3D1D9C"), writer.Id);
                Assert.Equal("Text - Creates text based reports", writer.Name + " - " + writer.Description);
                Assert.Equal(new Size(16, 16), Assert.IsType<Bitmap>(writer.ReportExplorerIcon).Size);
                Assert.Equal(new Size(16, 16), Assert.IsType<Bitmap>(writer.DerivedReportExplorerIcon).Size);
                Assert.Equal("Report Properties", writer.CreateReportProperties().ToString());
            });
        }

        [Fact]
        public void GenerateFillsTheTemplateUnderTheHeaderAndWarnsOfBindingsItCannotUse()
        {
            var subSettings = _writer.CreateReportWriterSettings();
            subSettings.IsSubReport = true;
            // A sub-report needs no output folder. Its handle is then passed as a binding value,
            // and its text replaces $Details in the parent.
            var part = _Generate("- account $Account", new Dictionary<string, object> { { "$Account", "42" } }, subSettings);
            Assert.Empty(part.Warnings);

            var bindings = new Dictionary<string, object> { { "$Name", "Ann" }, { "$Details", part }, { "$Amount", 12.5 }, { "$NameOfBank", "Bank" } };
            // Expected trace: $Name and $NameOfBank take their strings, and $Details takes the
            // sub-report's text. $Amount stays because a double is not a supported content type,
            // and $Sender stays because it has no binding. $Name does not consume the start of
            // $NameOfBank, so whole names are matched. Author and Title lines, each ending in
            // Environment.NewLine, go above the template, which keeps its own \n breaks.
            var report = _Generate("Dear $Name,\n$Details\n$Amount $Sender $NameOfBank", bindings, _Settings(_dir), "Bob", "Balance");
            Assert.Equal("letter", report.Name);
            Assert.Equal(Path.Combine(_dir, "letter.txt"), report.Location);
            Assert.Equal("Author: Bob" + Environment.NewLine + "Title: Balance" + Environment.NewLine + "Dear Ann,\n- account 42\n$Amount $Sender Bank", File.ReadAllText(report.Location));
            // Warnings follow template order, one per unfilled placeholder, as the name and a
            // reason.
            Assert.Equal(new[] { "$Amount: provided content type is not supported", "$Sender: data is missing" }, report.Warnings);

            part.Delete();
            // Deleting a handle a second time is expected not to throw.
            part.Delete();
            report.Delete();
            Assert.False(File.Exists(part.Location) || File.Exists(report.Location));
        }

        [Fact]
        public void HeaderLinesAndBindingsThatAreLeftOut()
        {
            var settings = _Settings(_dir);
            // A whitespace-only author drops the Author line entirely, leaving only Title, and an
            // unbound placeholder stays as written.
            Assert.Equal("Title: T" + Environment.NewLine + "$A", File.ReadAllText(_Generate("$A", new Dictionary<string, object>(), settings, " ", "T").Location));
            // A binding whose value is null counts as missing data, and each occurrence gets its
            // own warning, hence two identical entries.
            var report = _Generate("$A $A", new Dictionary<string, object> { { "$A", null } }, settings, "Ann");
            Assert.Equal("Author: Ann" + Environment.NewLine + "$A $A", File.ReadAllText(report.Location));
            Assert.Equal(new[] { "$A: data is missing", "$A: data is missing" }, report.Warnings);
        }

        [Fact]
        public void ABlankOutputFolderThrowsUnlessTheReportIsASubReport()
        {
            var settings = _Settings(" ");
            // A whitespace-only OutputFolder is rejected with ArgumentException for a normal
            // report. With IsSubReport set, the same settings still produce a file at a location
            // the writer picks.
            Assert.Throws<ArgumentException>(() => _Generate("x", new Dictionary<string, object>(), settings));
            settings.IsSubReport = true;
            var part = _Generate("x", new Dictionary<string, object>(), settings);
            Assert.Equal("x", File.ReadAllText(part.Location));
            part.Delete();
        }

        [Fact]
        public void MarkReadonlySetsTheFileReadOnlyAndASecondRunOverwritesIt()
        {
            // The new subfolder does not exist yet, so Generate is expected to create it.
            var settings = _Settings(Path.Combine(_dir, "new"), true);
            var first = _Generate("first", new Dictionary<string, object>(), settings);
            Assert.True(File.GetAttributes(first.Location).HasFlag(FileAttributes.ReadOnly));
            // The second run must replace a file the first run made read-only, and the new file is
            // marked read-only again.
            var second = _Generate("second", new Dictionary<string, object>(), settings);
            Assert.Equal("second", File.ReadAllText(second.Location));
            Assert.True(File.GetAttributes(second.Location).HasFlag(FileAttributes.ReadOnly));

            settings.IsSubReport = true;
            var part = _Generate("part", new Dictionary<string, object>(), settings);
            // A sub-report ignores MarkReadonly, and its file stays writable.
            Assert.False(File.GetAttributes(part.Location).HasFlag(FileAttributes.ReadOnly));
            part.Delete();
        }

        [Fact]
        public void GetContentItemsListsEveryPlaceholderInOrder()
        {
            // Only a $ directly followed by a name character starts a placeholder, so the $ in US$
            // 5 and the one before x yield nothing. Letters, digits and the underscore belong to
            // the name, while a comma, full stop or semicolon ends it. Repeats are kept in order
            // of appearance.
            var items = _writer.GetContentItems(Encoding.UTF8.GetBytes("Hi $Name, $Sum_1 due to US$ 5; $Name.\n$ x"));
            Assert.Equal(new[] { "$Name", "$Sum_1", "$Name" }, items);
        }

        [Fact]
        public void SettingsRoundTripThroughXml()
        {
            var settings = _Settings("/reports", true);
            settings.IsSubReport = true;
            // IsSubReport is not serialized: only OutputFolder and MarkReadonly are written, and a
            // loaded copy starts with IsSubReport false.
            Assert.Equal("<OutputFolder>/reports</OutputFolder><MarkReadonly>True</MarkReadonly>", _ToXml(settings));

            var loaded = _writer.CreateReportWriterSettings();
            loaded.Deserialize(_Xml("<Settings>" + _ToXml(settings) + "</Settings>"));
            Assert.Equal(_ToXml(settings), _ToXml(loaded));
            Assert.False(loaded.IsSubReport);
        }

        [Fact]
        public void PropertiesRoundTripThroughXmlAndCloneDropsModifiedSubscribers()
        {
            var properties = _writer.CreateReportProperties();
            properties.Author = "Ann";
            properties.Title = "Q1";
            var loaded = _writer.CreateReportProperties();
            loaded.Deserialize(_Xml("<Properties>" + _ToXml(properties) + "</Properties>"));
            Assert.Equal("Ann/Q1", loaded.Author + "/" + loaded.Title);

            int modified = 0;
            properties.Modified += (s, e) => modified++;
            // The clone carries none of the original's Modified subscribers, so changing its
            // Author leaves the counter at 0.
            var clone = (IReportProperties)properties.Clone();
            clone.Author = "Bob";
            Assert.Equal(0, modified);
            // Assigning the value Author already holds raises no Modified; only the real change to
            // Title counts.
            properties.Author = "Ann";
            Assert.Equal(0, modified);
            properties.Title = "Q2";
            Assert.Equal(1, modified);
            // The clone kept Title Q1 and its own Author Bob, while the original's Author stayed
            // Ann, so the two share no property state.
            Assert.Equal("Bob/Q1/Ann", clone.Author + "/" + clone.Title + "/" + properties.Author);
        }

        [Fact]
        public void PropertiesShowLocalizedNamesInAPropertyGrid()
        {
            // TypeDescriptor supplies display names and descriptions as the property grid would
            // see them. Only browsable properties are kept, and the text is sorted so the check
            // does not depend on reflection order.
            var shown = TypeDescriptor.GetProperties(_writer.CreateReportProperties()).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable);
            Assert.Equal(new[] { "Author: The name of the principle author of the report", "Title: The title of the report" },
                shown.Select(p => p.DisplayName + ": " + p.Description).OrderBy(s => s));
        }

        [Fact]
        public void SettingsControlBindsOutputFolderAndMarkReadonlyBothWays()
        {
            var settings = _Settings("/reports", true);
            var control = _writer.CreateReportWriterSettingsControl();
            control.BindSettings(settings);
            // The child controls are found by their Name keys, so renaming tbOutputFolder or
            // cbReadOnly breaks this lookup.
            var folder = (TextBox)control.Control.Controls["tbOutputFolder"];
            var markReadonly = (CheckBox)control.Control.Controls["cbReadOnly"];
            Assert.Equal("/reports", folder.Text);
            Assert.True(markReadonly.Checked);

            using (var form = new Form())
            {
                form.Controls.Add(control.Control);
                // The control is hosted in a shown form so WinForms data binding is active while
                // the text and check state change. The settings are read only after the form
                // closes.
                form.Show();
                folder.Text = "/other";
                markReadonly.Checked = false;
                form.Close();
            }
            Assert.Equal("<OutputFolder>/other</OutputFolder><MarkReadonly>False</MarkReadonly>", _ToXml(settings));
        }

        [Fact]
        public void EditTemplateHandsThePathToTheSystem()
        {
            // Mono 6.8 runs an executable path but opens no documents, so the "template" is a script.
            Directory.CreateDirectory(_dir);
            var script = Path.Combine(_dir, "edit.sh");
            // The script writes its own path to a temporary file and then renames it, so the
            // waiting loop never sees a half-written .opened file.
            File.WriteAllText(script, "#!/bin/sh\necho \"$0\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.opened\"\n");
            // Without the execute bit the system could not run the script when EditTemplate hands
            // over its path.
            Process.Start("chmod", "+x " + script).WaitForExit();
            _writer.EditTemplate(script);
            // Polls up to 100 times at 100 ms, about 10 seconds, because the started process runs
            // on its own.
            for (int i = 0; i < 100 && !File.Exists(script + ".opened"); i++)
                Thread.Sleep(100);
            // echo adds a newline after $0, the path the script was started with, so matching the
            // script path plus \n shows EditTemplate passed it unchanged.
            Assert.Equal(script + "\n", File.ReadAllText(script + ".opened"));
        }
    }
}
