/*
 * Loads every report writer plugin, parses the command line, and drives the first writer the way
 * the report manager would. With --edit it only opens the template. Otherwise it builds settings
 * from an optional saved XML file followed by command-line overrides, and sets the report
 * properties. It can show a form to edit both, then prints them and the template's placeholders.
 * Next it builds bindings, generating any "@file" sub-reports along the way. Last, it generates
 * the main report and deletes the sub-reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LANNOLOR.Solutions.Generic;
using LANNOLOR.Solutions.ReportManager.Interfaces;

namespace ReportHost
{
    /// <summary>
    /// Does the report manager's part for a writer plugin: finds the writers listed in
    /// runtime.config, fills their settings and report properties, and generates a report.
    /// </summary>
    internal static class Program
    {
        private const string Usage = "Usage: ReportHost.exe <template> <outputFolder> [name=value | name=@subreport] ...\n"
            + "       [--author A] [--title T] [--readonly] [--settings saved.xml] [--form] [--edit]";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the form and PropertyGrid that
        /// ShowForm opens.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            DssEntlib.Initialize();
            List<IReportWriter> writers = Plugin.CreateAllInstances<IReportWriter>();
            // Prints the inner exception's message where there is one, since that usually holds
            // the actual load error.
            foreach (Exception ex in Plugin.ExceptionList)
                Console.WriteLine("Plugin error: {0}", ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            foreach (IReportWriter w in writers)
                Console.WriteLine("Writer: {0} - {1}", w.Name, w.Description);

            var positional = new List<string>();
            string author = null, title = null, settingsFile = null;
            bool readOnly = false, showForm = false, edit = false;
            // Options may appear anywhere. Any argument that is not one of these exact options is
            // positional. For example, "t.docx out --title T a=1" gives positional [t.docx, out,
            // a=1].
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--author": author = args[++i]; break;
                    case "--title": title = args[++i]; break;
                    case "--settings": settingsFile = args[++i]; break;
                    case "--readonly": readOnly = true; break;
                    case "--form": showForm = true; break;
                    case "--edit": edit = true; break;
                    default: positional.Add(args[i]); break;
                }
            }
            // Edit mode needs only the template; generating also needs the output folder.
            if (writers.Count == 0 || positional.Count < (edit ? 1 : 2))
            {
                Console.WriteLine(Usage);
                return 1;
            }
            // Only the first writer found is used.
            IReportWriter writer = writers[0];
            string templatePath = positional[0];
            if (edit)
            {
                // Process.Start(path) throws when the system has no program that opens the file.
                try { writer.EditTemplate(templatePath); }
                catch (Win32Exception ex)
                {
                    Console.WriteLine("EditTemplate could not open {0}: {1}", templatePath, ex.Message);
                    return 1;
                }
                return 0;
            }

            // Saved settings first, then the command line's output folder and read-only option.
            IReportWriterSettings settings = writer.CreateReportWriterSettings();
            if (settingsFile != null)
            {
                var saved = new XmlDocument();
                saved.Load(settingsFile);
                settings.Deserialize(saved.DocumentElement);
            }
            // The element belongs to a throwaway document; AddElement creates its children through
            // OwnerDocument, because nodes from another document cannot be appended.
            XmlElement options = new XmlDocument().CreateElement("Settings");
            AddElement(options, "OutputFolder", positional[1]);
            if (readOnly) AddElement(options, "MarkReadonly", "true");
            settings.Deserialize(options);

            IReportProperties properties = writer.CreateReportProperties();
            if (author != null) properties.Author = author;
            if (title != null) properties.Title = title;

            // ShowForm blocks until the window closes, so the printout and generation below use
            // the edited values.
            if (showForm)
                ShowForm(writer, settings, properties);
            Console.WriteLine("Settings: {0}", ToXml(settings, "Settings"));
            Console.WriteLine("Properties: {0}", ToXml(properties, "Properties"));

            byte[] template = File.ReadAllBytes(templatePath);
            Console.WriteLine("Placeholders: {0}", string.Join(", ", writer.GetContentItems(template)));

            // A value "@file" is generated first as a sub-report, from the bindings given before it.
            var bindings = new Dictionary<string, object>();
            var subReports = new List<IReportHandle>();
            // Bindings start after the template and output folder.
            for (int i = 2; i < positional.Count; i++)
            {
                int eq = positional[i].IndexOf('=');
                // Rejects an argument with no '=' (index -1) or with an empty name (index 0, as in
                // "=x").
                if (eq < 1) { Console.WriteLine(Usage); return 1; }
                string name = positional[i].Substring(0, eq), value = positional[i].Substring(eq + 1);
                // Keys always carry a leading '$': "title=Q3" and "$title=Q3" both bind "$title"
                // to "Q3".
                if (!name.StartsWith("$")) name = "$" + name;
                if (value.StartsWith("@"))
                {
                    IReportWriterSettings subSettings = writer.CreateReportWriterSettings();
                    subSettings.IsSubReport = true;
                    // The sub-report gets default properties and IsSubReport settings. Its name
                    // drops the '$', and its template path follows the '@'.
                    IReportHandle subReport = writer.Generate(name.Substring(1), File.ReadAllBytes(value.Substring(1)), bindings, writer.CreateReportProperties(), subSettings);
                    Print(subReport);
                    subReports.Add(subReport);
                    bindings[name] = subReport;
                }
                else
                    bindings[name] = value;
            }

            // The report is named after the template file without its extension: "C:\t\Sales.docx"
            // gives "Sales".
            Print(writer.Generate(Path.GetFileNameWithoutExtension(templatePath), template, bindings, properties, settings));
            // Sub-reports are deleted only after the main report that binds them has been
            // generated.
            foreach (IReportHandle subReport in subReports)
                subReport.Delete();
            return 0;
        }

        private static void AddElement(XmlElement parent, string name, string value)
        {
            // AppendChild returns the appended element, so its text is set in the same statement.
            parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = value;
        }

        private static string ToXml(IDssSerializable serializable, string name)
        {
            // Serializes into a detached element only to print its OuterXml.
            XmlElement element = new XmlDocument().CreateElement(name);
            serializable.Serialize(element);
            return element.OuterXml;
        }

        private static void Print(IReportHandle report)
        {
            Console.WriteLine("Report {0}: {1}", report.Name, report.Location);
            foreach (string warning in report.Warnings)
                Console.WriteLine("  Warning: {0}", warning);
        }

        // Edits settings and properties in place; the values are used once the form is closed.
        private static void ShowForm(IReportWriter writer, IReportWriterSettings settings, IReportProperties properties)
        {
            IReportWriterSettingsControl settingsControl = writer.CreateReportWriterSettingsControl();
            // The control edits the same settings object that generation uses, so its changes need
            // no copying back.
            settingsControl.BindSettings(settings);
            settingsControl.Control.Dock = DockStyle.Top;
            var form = new Form { Text = writer.Name + " report settings", Width = 500, Height = 300 };
            // The grid is added before the settings control. Docking runs in reverse order of the
            // collection, so the Top control takes its strip first and the grid fills the rest.
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = properties });
            form.Controls.Add(settingsControl.Control);
            Application.Run(form);
        }
    }
}
