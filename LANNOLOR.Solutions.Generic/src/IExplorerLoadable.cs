/*
 * Asks whether loading into a shell is possible; the out parameter carries the reason.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IExplorerLoadable
		{
				bool CanLoad(IShell shell, out string reason);
		}
}
