using System.IO;
using LANNOLOR.Solutions.ReportManager.Interfaces;

namespace TextReportWriter
{
	/// <summary>
	/// Handle of a generated text report.
	/// </summary>
	public class TextReportHandle : IReportHandle
	{
    private string _name;
    private string[] _warnings;
    private string _location;

    /// <summary>
    /// Name of the report
    /// </summary>
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>
    /// Warnings of the report
    /// </summary>
    public string[] Warnings
    {
        get { return _warnings; }
        set { _warnings = value; }
    }

    /// <summary>
    /// Physical resource location of the report
    /// </summary>
    public string Location
    {
        // For sub-reports this is a temp file; otherwise it is the file in the output folder.
        get { return _location; }
        set { _location = value; }
    }

    /// <summary>
    /// Deletes the report
    /// </summary>
    public void Delete()
    {
        // Does nothing when the file is gone. A report saved read-only is made writable first.
        if (File.Exists(Location))
        {
            File.SetAttributes(Location, File.GetAttributes(Location) & ~FileAttributes.ReadOnly);
            File.Delete(Location);
        }
    }
	}
}
