using System;
using System.Collections.Generic;
using System.Drawing;
using LANNOLOR.Solutions.Generic;

namespace LANNOLOR.Solutions.ReportManager.Interfaces
{
    /// <summary>
    /// Kinds of content a writer can bind to a template placeholder.
    /// </summary>
    public enum ReportContentType
    {
        String,
        Report
    }

    /// <summary>
    /// A generated report.
    /// </summary>
    public interface IReportHandle
    {
        string Name { get; }
        string[] Warnings { get; }
        string Location { get; }
        void Delete();
    }

    /// <summary>
    /// Properties applied to a generated report.
    /// </summary>
    public interface IReportProperties : IDssSerializable, ICloneable
    {
        string Author { get; set; }
        string Title { get; set; }
    }

    /// <summary>
    /// Settings a writer uses when generating.
    /// </summary>
    public interface IReportWriterSettings : IDssSerializable
    {
        bool IsSubReport { get; set; }
    }

    /// <summary>
    /// Control that edits a writer's settings.
    /// </summary>
    public interface IReportWriterSettingsControl : IControl
    {
        void BindSettings(IReportWriterSettings settings);
    }

    /// <summary>
    /// A report writer plugin, created by the report manager from runtime.config.
    /// </summary>
    public interface IReportWriter
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        Image ReportExplorerIcon { get; }
        Image DerivedReportExplorerIcon { get; }
        IEnumerable<ReportContentType> SupportedContentTypes { get; }
        string SupportedFilesFilter { get; }

        IReportProperties CreateReportProperties();
        IReportWriterSettings CreateReportWriterSettings();
        IReportWriterSettingsControl CreateReportWriterSettingsControl();
        void EditTemplate(string templatePath);
        IReportHandle Generate(string reportName, byte[] template, IDictionary<string, object> contentBindings, IReportProperties reportProperties, IReportWriterSettings reportWriterSettings);
        string[] GetContentItems(byte[] template);
    }
}
