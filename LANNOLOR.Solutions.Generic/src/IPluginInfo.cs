/*
 * Describes a plug-in by name, type name, initialization data and assembly info, and resolves its
 * Type through GetPluginType.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace LANNOLOR.Solutions.Generic
{
   public interface IPluginInfo
   {
       string Name { get; set; }
       string TypeName { get; set; }
       string InitializeData { get; set; }
       IAssemblyPluginInfo AssemblyPluginInfo { get; set; }
       Type GetPluginType();
   }

 
}
