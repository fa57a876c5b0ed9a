/*
 * Describes one plugin: its name, type name, initialization data and the assembly description it
 * belongs to. GetPluginType loads that assembly from disk and looks up the type by Name.
 * AssemblyPluginInfo must be set before the call, or it throws.
 */
using System;
using System.Reflection; 


namespace LANNOLOR.Solutions.Generic
{
    public class PluginInfo : IPluginInfo
    {
        private string _name = string.Empty;
        private string _typeName = string.Empty;
        private string _initializeData = string.Empty;

        //Reference to assembly plugin info
        private IAssemblyPluginInfo _assemblyPluginInfo = null;


        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string TypeName
        {
            get
            {
                return _typeName;
            }
            set
            {
                _typeName = value;
            }
        }


        public string InitializeData
        {
            get
            {
                return _initializeData;
            }
            set
            {
                _initializeData = value;
            }
        }

        public IAssemblyPluginInfo AssemblyPluginInfo
        {
            get 
            {
                return _assemblyPluginInfo; 
            }
            set
            {
                _assemblyPluginInfo = value;
            }
        }


        public Type GetPluginType()
        {
            // The file name goes through the CombineWithAppRoot extension before loading; LoadFrom
            // throws if the file cannot be found or loaded.
            var assemblyFileName = _assemblyPluginInfo.FileName.CombineWithAppRoot();
            Assembly assembly = Assembly.LoadFrom(assemblyFileName);
            // Returns null when the assembly has no type with that full name.
            return assembly.GetType(_name);
        }
    }
}
