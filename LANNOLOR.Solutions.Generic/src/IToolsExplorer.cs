/*
 * Explorer control for tools that exposes observable selected objects and raises an event when the
 * selected object changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface IToolsExplorer : IExplorerControl, IControl, IPlugin
    {
        event EventHandler<SelectedObjectChangedEventArgs> SelectedObjectChanged;

        ObservableCollection<ISelectable> SelectedObjects { get; set; }
    }
}
