/*
 * Plug-in control that shows the properties of selected objects. SelectedObjects and
 * AvailableObjects are observable collections. The control raises events when the selection
 * changes, when a property value is edited, when it is shown or selected, and when the selected
 * group switches.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface IPropertiesControl : IControl, IPlugin
    {
        event EventHandler<SelectedObjectsChangingEventArgs> SelectedObjectsChanging;
        event EventHandler<SelectedObjectsChangedEventArgs> SelectedObjectsChanged;
        event EventHandler<SelectedObjectChangedEventArgs> SelectedObjectChanged;
        event EventHandler<PropertyValueChangedEventArgs> PropertyValueChanged;
        event EventHandler PropertiesControlShown;
        event EventHandler PropertiesControlSelected;
        event EventHandler<GroupChangedEventArgs> SelectedGroupChanged;

        ObservableCollection<ISelectable> SelectedObjects { get; set; }
        ObservableCollection<ISelectable> AvailableObjects { get; set; }
        /// <summary>
        /// Read-only view of the current group, with the objects in that group given as an array.
        /// </summary>
        PropertyGroup SelectedGroup { get; }
        ISelectable[] SelectedGroupObjects { get; }
        
        void Clear();
        void Select();
        void Show();
     }
}
