/*
 * Pairs an assembly file name with a settable list of plugin info entries.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IAssemblyPluginInfo
    {
        string FileName { get; set; }
        IList<IPluginInfo> PluginInfoList { get; set; }
    }
}
