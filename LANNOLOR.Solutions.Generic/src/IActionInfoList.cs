/*
 * Looks up action info for a shell and manager, either every command or one named command.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
		public interface IActionInfoList
		{
				IList<IActionInfo> GetAllActionInfo(IShell shell, string managerName);
				IActionInfo GetActionInfo(IShell shell, string managerName, string commandName);
		}
}
