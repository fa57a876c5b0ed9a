/*
 * Main window contract that exposes the menu strip, tool strips, data views, explorers,
 * visualizers, shell extensions, properties control, tools explorer and start page, along with
 * progress and status display. It raises events for state changes, closing and component loading,
 * and it can save view settings as a string and compare them later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;

namespace LANNOLOR.Solutions.Generic
{
    public interface IShell
    {
        event EventHandler<StateChangedEventArgs> StateChanged;
        event FormClosingEventHandler ShellClosing;
        event EventHandler ComponentsLoaded;

        string Name { get; }
        string Caption { get; set; }
        State State { get; set; }
        Font UIFont { get; }
        MenuStrip MenuStrip { get; }
        int ProgressPercentage { get; set; }
        bool ProgressBarVisible { get; set; }
        IControls<IDataViewControl> DataViewControls { get; }
        IExplorerControls ExplorerControls { get; }
        IVisualizers Visualizers { get; }
        IShellExtensions ShellExtensions { get; }
        IPropertiesControl PropertiesControl { get; }
        IToolsExplorer ToolsExplorer { get; }
        IStartPage StartPage { get; }
        ToolStripContainer ToolStripContainer { get; }
        IToolStrips ToolStrips { get; }
        IApplication Application { get; }
        IActionInfoList ActionInfoList { get; }
      
        /// <summary>
        /// Action info grouped under string keys, alongside the flat ActionInfoList.
        /// </summary>
        Dictionary<string, IList<IActionInfo>> ActionInfoDic { get; }
        bool EnablePropertyWindow { get; set; }
        bool UserInitiatedSave { get; }
        void ReloadUIComponents();
        void AddRange(IDataViewControl[] dataViewControlList, string viewSettings);
        string GetViewSettings();
        /// <summary>
        /// Compares the current view settings with a string taken earlier from GetViewSettings.
        /// </summary>
        bool ViewSettingsChanged(string oldViewSettings);
        void UpdateStatusText(string statusInfo, int statusIndex);
    }
}
