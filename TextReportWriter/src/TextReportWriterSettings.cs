/*
 * Holds the writer's options: the output folder, whether finished reports are marked read-only,
 * and whether the report is a sub-report written to a temporary file. Each setter changes state
 * only when the value differs, then sets IsModified and raises Modified; IsModified stays true
 * until a caller sets it false. Serialize and Deserialize hand this instance to DssSerializer.
 */
using System;
using LANNOLOR.Solutions.ReportManager.Interfaces;
using LANNOLOR.Solutions.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TextReportWriter
{
	public class TextReportWriterSettings : IReportWriterSettings
	{
		#region Fields

		private string _outputFolder;
		private bool _isModified;
    private bool _isSubReport;
    private bool _markReadonly;

		#endregion Fields

		#region Properties

		[DssElement]
		public string OutputFolder
		{
			get
			{
				return _outputFolder;
			}
			set
			{
				if (value != _outputFolder)
				{
					_outputFolder = value;
					_isModified = true;
					OnModified();
				}
			}
		}

    [DssElement]
    public bool MarkReadonly
    {
      get { return _markReadonly; }
      set
      {
        if (value != _markReadonly)
        {
          _markReadonly = value;
          _isModified = true;
          OnModified();
        }
      }
    }

		#endregion Properties

    #region IReportWriterSettings Members

    /// <summary>
    /// When true, Generate ignores OutputFolder and MarkReadonly.
    /// </summary>
    public bool IsSubReport
    {
      get
      {
        return _isSubReport;
      }
      set
      {
        if (value != _isSubReport)
        {
          _isSubReport = value;
          _isModified = true;
          OnModified();
        }
      }
    }

    #endregion

    #region IDssSerializable Members

		public void Deserialize(XmlElement xmlElement)
		{
			DssSerializer serializer = new DssSerializer(this);
			serializer.Deserialize(xmlElement);
		}

		public bool IsModified
		{
			get { return _isModified; }
			set { _isModified = value; }
		}

		public event EventHandler Modified;

		public void Serialize(XmlElement xmlElement)
		{
			DssSerializer serializer = new DssSerializer(this);
			serializer.Serialize(xmlElement);
		}

		#endregion

		#region Other Methods

		/// <summary>
		/// Called after the field is updated, so handlers read the new value.
		/// </summary>
		protected virtual void OnModified()
		{
			if (Modified != null) Modified(this, new EventArgs());
		}

		#endregion Other Methods
  }
}
