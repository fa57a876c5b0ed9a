/*
 * Entity provider that exports into a session and imports entries, returning errors as an out
 * string.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IExportProvider : IEntityProvider
		{
				void Export(IExportable exportable, IExportSession exportSession);
				bool Import(IExportEntry exportEntry, out string error);
		}
}
