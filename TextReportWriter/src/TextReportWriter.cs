/*
 * Plugs a text report generator into the report manager. It supplies identity, icons and factory
 * methods for its properties, settings and settings control, and turns a UTF-8 template into a
 * .txt file. Generate casts the settings and properties it receives to the types this writer
 * creates and builds an Author/Title header. It then asks GetContentItems for the $-placeholders,
 * replaces each with bound text or the contents of another report's file, and writes header plus
 * text to disk. The returned TextReportHandle carries the file path and the warnings collected for
 * missing or unsupported bindings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LANNOLOR.Solutions.ReportManager.Interfaces;
using System.Xml;
using LANNOLOR.Solutions.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace TextReportWriter
{
  public class TextReportWriter : IReportWriter
  {
    #region IPlugin Members

    /// <summary>
    /// Built from a constant string, so each call returns an equal value identifying this writer.
    /// </summary>
    public Guid Id
    {
      get { return new Guid("BD3F26EA-EAD1-4354-8356-70361A3D1D9C"); }
    }

    public string Name
    {
      get { return "Text"; }
    }

    public string Description
    {
      get { return "Creates text based reports"; }
    }

    public System.Drawing.Image ReportExplorerIcon
    {
      get { return Writer_Resources.text_report_icon; }
    }

    public System.Drawing.Image DerivedReportExplorerIcon
    {
      get { return Writer_Resources.text_report_derived_icon; }
    }

    public IEnumerable<ReportContentType> SupportedContentTypes
    {
      get
      {
        return new ReportContentType[] { ReportContentType.String, ReportContentType.Report };
      }
    }

    public string SupportedFilesFilter
    {
      get { return "Text Documents (*.txt)|*.txt"; }
    }

    #endregion

    public IReportProperties CreateReportProperties()
    {
      return new TextReportProperties();
    }

    public IReportWriterSettings CreateReportWriterSettings()
    {
      return new TextReportWriterSettings();
    }

    public IReportWriterSettingsControl CreateReportWriterSettingsControl()
    {
      return new TextReportWriterSettingsControl();
    }

    public void EditTemplate(string templatePath)
    {
      System.Diagnostics.Process.Start(templatePath);
    }

    public IReportHandle Generate(string reportName, byte[] template, IDictionary<string, object> contentBindings, IReportProperties reportProperties, IReportWriterSettings reportWriterSettings)
    {
      List<string> warnings = new List<string>();
      // The casts require the objects made by CreateReportWriterSettings and
      // CreateReportProperties; any other type throws InvalidCastException. A sub-report needs no
      // output folder because it goes to a temporary file.
      TextReportWriterSettings formatSettings = (TextReportWriterSettings)reportWriterSettings;
      if (!formatSettings.IsSubReport && string.IsNullOrWhiteSpace(formatSettings.OutputFolder))
        throw new ArgumentException("Report output folder should be provided");

      // Apply properties to resulting report
      TextReportProperties props = (TextReportProperties)reportProperties;
      StringBuilder properties = new StringBuilder();
      // Header lines are written only for non-blank values: with Author "Ann" and a blank Title
      // the header is just "Author: Ann" and a newline, placed before the template text.
      if (!string.IsNullOrWhiteSpace(props.Author))
      {
        properties.AppendFormat("Author: {0}", props.Author);
        properties.AppendLine();
      }
      if (!string.IsNullOrWhiteSpace(props.Title))
      {
        properties.AppendFormat("Title: {0}", props.Title);
        properties.AppendLine();
      }

      string templateString = UTF8Encoding.UTF8.GetString(template);
      // Placeholder names keep their leading $, so binding keys must include it, e.g. "$Total".
      string[] contentItems = GetContentItems(template);
      // A missing or null binding adds a warning and leaves the placeholder text in the output.
      // A placeholder is replaced only where its name ends, so $Amount leaves $AmountDue alone.
      // Each Replace runs on the already-substituted text, so inserted text can itself be matched
      // by a later placeholder. A duplicated placeholder is replaced on its first pass, since
      // Replace swaps every occurrence.
      foreach (string ci in contentItems)
      {
        // GetContentItems lists every occurrence, so a placeholder that appears twice with no data
        // yields the same warning twice.
        if (!contentBindings.ContainsKey(ci) || contentBindings[ci] == null)
        {
          warnings.Add(string.Format("{0}: data is missing", ci));
          continue;
        }
        else if (contentBindings[ci] is string)
        {
          // A MatchEvaluator inserts the bound text literally; passed as a replacement string,
          // sequences such as $1 inside it would be read as substitution patterns.
          templateString = Regex.Replace(templateString, Regex.Escape(ci) + @"\b", m => (string)contentBindings[ci]);
        }
        else if (contentBindings[ci] is IReportHandle)
        {
          // The handle's file is read as text, so a sub-report from this writer, saved to a
          // temporary file, can be nested here.
          string report = File.ReadAllText(((IReportHandle)contentBindings[ci]).Location);
          templateString = Regex.Replace(templateString, Regex.Escape(ci) + @"\b", m => report);
        }
        else
        {
          warnings.Add(string.Format("{0}: provided content type is not supported", ci));
          continue;
        }
      }
      string fileName;
      // Sub-reports go to a new temporary file and never get the read-only mark; other reports are
      // named after reportName in OutputFolder, e.g. "Sales" becomes Sales.txt, overwriting any
      // existing file.
      if (formatSettings.IsSubReport)
        fileName = Path.GetTempFileName();
      else
      {
        fileName = Path.Combine(formatSettings.OutputFolder, reportName + ".txt");
        if (!Directory.Exists(formatSettings.OutputFolder))
        {
          // A failure here, as with the write below, is rethrown as ArgumentException carrying the
          // original message.
          try { Directory.CreateDirectory(formatSettings.OutputFolder); }
          catch (Exception ex) { throw new ArgumentException(string.Format("Report couldn't be saved to disk: {0}", ex.Message)); }
        }
      }

      try
      {
        // A read-only file left by an earlier run with MarkReadonly would make WriteAllText fail,
        // so the flag is cleared first.
        if (File.Exists(fileName))
        {
          File.SetAttributes(fileName, File.GetAttributes(fileName) & ~FileAttributes.ReadOnly);
        }
        File.WriteAllText(fileName, properties.ToString() + templateString);
      }
      catch (Exception ex) { throw new ArgumentException(string.Format("Report couldn't be saved to disk: {0}", ex.Message)); }

      if (!formatSettings.IsSubReport && formatSettings.MarkReadonly)
      {
        File.SetAttributes(fileName, File.GetAttributes(fileName) | FileAttributes.ReadOnly);
      }

      TextReportHandle rh = new TextReportHandle();
      rh.Location = fileName;
      rh.Warnings = warnings.ToArray();
      rh.Name = reportName;

      return rh;
    }

    public string[] GetContentItems(byte[] template)
    {
      string templateString = UTF8Encoding.UTF8.GetString(template);
      List<string> res = new List<string>();
      // \${1} is one literal $, and \b before \w+ needs the name to start with a word character;
      // "Hi $Name, $Name!" yields {"$Name", "$Name"}, in order of appearance.
      foreach (Match m in Regex.Matches(templateString, @"\${1}\b\w+\b"))
      {
        res.Add(m.Value);
      }
      return res.ToArray();
    }
  }

  /// <summary>
  /// Author and Title feed the header Generate writes; each setter sets IsModified and raises
  /// Modified only when the value changes, and nothing here resets IsModified.
  /// </summary>
  class TextReportProperties : IReportProperties
	{
    #region IReportProperties Members
		private string _author;
		[DssElement]
		[PropertyDescription("TextReportProperties_Author_Description", typeof(Writer_Resources))]
		[PropertyName("TextReportProperties_Author", typeof(Writer_Resources))]
		public string Author
		{
			get { return _author; }
			set
			{
				if (value != _author)
				{
					_author = value;
					_isModified = true;
					OnModified();
				}
			}
		}

		private string _title;
		[DssElement]
		[PropertyName("TextReportProperties_Title", typeof(Writer_Resources))]
		[PropertyDescription("TextReportProperties_Title_Description", typeof(Writer_Resources))]
		public string Title
		{
			get { return _title; }
			set
			{
				if (value != _title)
				{
					_title = value;
					_isModified = true;
					OnModified();
				}
			}
		}

    #endregion

		#region IDssSerializable Members

		public override string ToString()
		{
      return Writer_Resources.TextReportProperties_ToString;
		}

		public void Deserialize(System.Xml.XmlElement xmlElement)
		{
			DssSerializer serializer = new DssSerializer(this);
			serializer.Deserialize(xmlElement);
		}

		[System.ComponentModel.Browsable(false)]
		public bool IsModified
		{
			get { return _isModified; }
			set { _isModified = value; }
		}

		private bool _isModified;

		public event EventHandler Modified;

		public void Serialize(System.Xml.XmlElement xmlElement)
		{
			DssSerializer serializer = new DssSerializer(this);
			serializer.Serialize(xmlElement);
		}

		#endregion

		protected virtual void OnModified()
		{
			if (Modified != null) Modified(this, new EventArgs());
		}

		#region ICloneable Members

		public object Clone()
		{
			// MemberwiseClone copies the event's subscriber list, so it is cleared to keep changes
			// on the copy from notifying the original's listeners.
			TextReportProperties x = (TextReportProperties)this.MemberwiseClone();
			x.Modified = null;
			return x;
		}

		#endregion
	}

}
