/*
 * Holds the file name of one plugin assembly and the list of plugin descriptions read from it;
 * both are plain settable properties with no checks, and the list starts empty rather than null.
 */
using System.Collections.Generic;


namespace LANNOLOR.Solutions.Generic
{
    public class AssemblyPluginInfo : IAssemblyPluginInfo
    {
        private string _fileName = string.Empty;
        private IList<IPluginInfo> _pluginInfoList = new List<IPluginInfo>();

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public IList<IPluginInfo> PluginInfoList
        {
            get
            {
                return _pluginInfoList;
            }
            set
            {
                _pluginInfoList = value;
            }
        }
    }
}
