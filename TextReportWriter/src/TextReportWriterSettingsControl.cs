/*
 * Lets a user edit a TextReportWriterSettings object. BindSettings links the output-folder box and
 * the read-only check box to it through WinForms data binding, so edits pass through the settings'
 * setters and raise Modified. IsSubReport has no control here.
 */
using LANNOLOR.Solutions.ReportManager.Interfaces;
using LANNOLOR.Solutions.Generic;
using System.Windows.Forms;

namespace TextReportWriter
{
  public partial class TextReportWriterSettingsControl : UserControl, IReportWriterSettingsControl
	{
		private TextReportWriterSettings _settings;

    public TextReportWriterSettingsControl()
		{
      InitializeComponent();
		}

    /// <summary>
    /// Call once per control; binding the same control property a second time throws
    /// ArgumentException.
    /// </summary>
    public void BindSettings(IReportWriterSettings settings)
		{
			_settings = (TextReportWriterSettings)settings;
			this.tbOutputFolder.DataBindings.Add("Text", _settings, "OutputFolder");
      this.cbReadOnly.DataBindings.Add("Checked", _settings, "MarkReadonly");
		}

		#region IControl implementation
		public string Caption
		{
			get { return string.Empty; }
		}

    bool IControl.Enabled
    {
        get { return base.Enabled; }
    }

    string IControl.Name
    {
        get { return base.Name; }
    }

    object IControl.Tag
    {
        get { return base.Tag; }
        set { base.Tag = value; }
    }

		public System.Windows.Forms.Control Control
		{
			get { return this; }
		}

		public int IconHandle
		{
			get { return 0; }
		}

		public void Initialize(LANNOLOR.Solutions.Generic.IShell shell)
		{
		}
    #endregion
  }
}
