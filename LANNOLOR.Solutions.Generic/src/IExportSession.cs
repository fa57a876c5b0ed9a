/*
 * Export session whose entries are grouped by Type under a target Path; Contains checks for an
 * entry by type and id. CreateNew and Export handle single entries, and Import returns a bool.
 * Events report entries as they are exported or imported, and when an import is failing or has
 * failed.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IExportSession
		{
				#region Properties
				string Path { get; set; }
				bool CreateMissingPath { get; set; }
				IDictionary<Type, IList<IExportEntry>> ExportEntries { get; }
				#endregion Properties

				#region Methods
				IExportEntry CreateNew();
				void Export(IExportEntry entry);
				bool Contains(Type type, object id);
				bool Import();
				#endregion Methods

				#region Events
				event EventHandler<ExportEntryEventArgs> EntryExported;
				event EventHandler<ExportEntryEventArgs> EntryImported;
				event EventHandler<ExportEntryImportFailedEventArgs> EntryImportFailed;
				event EventHandler<ExportEntryImportFailingEventArgs> EntryImportFailing;
				#endregion Events

		}
}
