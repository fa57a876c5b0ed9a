using System;
using System.Drawing;

namespace LANNOLOR.Solutions.Generic
{
    #region Interfaces

    /// <summary>
    /// A service that can be exposed to other applications through a proxy.
    /// </summary>
    public interface IService
    {
        /// <summary>
        /// Use to connect to the service.
        /// </summary>
        /// <returns>Returns an error message when anything prevents a client connection from becoming active.</returns>
        string Connect();

        /// <summary>
        /// Connection to the service is active.
        /// </summary>
        bool IsConnected { get; }

    }

    /// <summary>
    /// An interface for items supporting multiple level navigation.
    /// </summary>
    public interface IAsyncNavigable
    {
        /// <summary>
        /// Name of item.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Path to item.
        /// </summary>
        string Path { get; set; }

        /// <summary>
        /// Indicates if item has subitems or not.
        /// </summary>
        bool HasSubitems { get; }

        /// <summary>
        /// Get the subitems if any.
        /// </summary>
        /// <param name="callback">Callback to the Control which is able to render the Value.  The value will be in T.</param>
        /// <param name="filter">Filter on subitems, </param>
        /// <param name="arguments">Store user-defined arguments</param>
        /// <returns>Returns a reference to the action.</returns>
        IAsyncResult GetSubitems(Callback<IAsyncNavigable> callback, string filter, object arguments);
    }

    /// <summary>
    /// Receives the result of an asynchronous call.
    /// </summary>
    public delegate void Callback<T>(T result);

    /// <summary>
    /// An interface for items that can provide information about itself.
    /// </summary>
    public interface IInformative
    {
        /// <summary>
        /// Get information about this item.
        /// </summary>
        string Information { get; }
    }

    /// <summary>
    /// An interface for items that can provide a icon.
    /// </summary>
    public interface IIcon
    {
        /// <summary>
        /// An icon.
        /// </summary>
        string Icon { get; set; }
    }

    /// <summary>
    /// An interface for item selection.
    /// </summary>
    public interface ISelectable
    {
        /// <summary>
        /// Name of this item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Specify whether item is selected or not.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Selects items.
        /// </summary>
        void Select();

        /// <summary>
        /// Unselects items.
        /// </summary>
        void Unselect();
    }

    /// <summary>
    /// An interface for a control.
    /// </summary>
    public interface IDssControl
    {
        /// <summary>
        /// Container
        /// </summary>
        IContainer Container { get; set; }

        /// <summary>
        /// Key of control
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Caption of control.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Description of control.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// The minimum size of the control.
        /// </summary>
        Size MinimumSize { get; }

        /// <summary>
        /// A reference to a control.
        /// </summary>
        System.Windows.Forms.Control UserInterface { get; }

        /// <summary>
        /// Load the control.
        /// </summary>
        void Load();

        /// <summary>
        /// Determine if this control can be unloaded.
        /// </summary>
        bool CanUnload { get; set; }

        /// <summary>
        /// Unload the control.
        /// </summary>
        void Unload();

        /// <summary>
        /// Popup menu associated to this control.
        /// </summary>
        IPopupMenu PopupMenu { get; set; }

        /// <summary>
        /// Hotkey associated to this control.
        /// </summary>
        System.Windows.Forms.Keys Hotkey { get; set; }

        /// <summary>
        /// Displays this control for the user.
        /// </summary>
        void Display();

        /// <summary>
        /// Event when this control is set for display.
        /// </summary>
        event EventHandler Load_;

        /// <summary>
        /// Event when this control is loaded and enabled.
        /// </summary>
        event NameEventHandler Displayed_;

        /// <summary>
        /// Event before this control is unloaded.
        /// </summary>
        event NameCancelEventHandler Unload_;

        /// <summary>
        /// Event when this control is unloaded and disabled.
        /// </summary>
        event NameEventHandler Unloaded_;

        /// <summary>
        /// Event after this control is loaded and enabled.
        /// </summary>
        event NameEventHandler Loaded_;

        /// <summary>
        /// Event when this control is about to be removed.
        /// </summary>
        event CancelControlEventHandler Remove;

        /// <summary>
        /// Event when this control is removed.
        /// </summary>
        event NameEventHandler Removed;
    }

    /// <summary>
    /// An interface for a container holding one or more controls.
    /// </summary>
    public interface IContainer
    {
        /// <summary>
        /// Key of container used as a reference.
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Caption of container for user purpose.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Description of container.
        /// </summary>
        string Description { get; set; }


        /// <summary>
        /// Icon associated to this container.
        /// </summary>
        System.Drawing.Icon ControlIcon { get; set; }
        /// <summary>
        /// Determine if a container will close the control when the user closes it, false indicates the container invisble, but does not unload it.
        /// </summary>
        bool CloseContainerOnUserClose { get; set; }

        /// <summary>
        /// Hotkey associated to this container.
        /// </summary>
        System.Windows.Forms.Keys Hotkey { get; set; }

        /// <summary>
        /// Load all controls within this container.
        /// </summary>
        void Load();

        /// <summary>
        /// Unload all controls within this container.
        /// </summary>
        void Unload();

        /// <summary>
        /// Indicates whether or not this container is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Enables a control.
        /// The control is loaded and the container is displayed.
        /// </summary>
        /// <param name="key">Key of control</param>
        void Set(string key);

        /// <summary>
        /// Disables a control.
        /// The control is unloaded and the container is hidden.
        /// </summary>
        /// <param name="key">Key of control</param>
        void Unset(string key);

        /// <summary>
        /// Specify whether the mouse is inside the controls.
        /// </summary>
        bool MouseInside { get; }

        /// <summary>
        /// Event when the container is loaded.
        /// </summary>
        event EventHandler Load_;

        /// <summary>
        /// Event when the container is unloaded.
        /// </summary>
        event EventHandler Unloaded;

        /// <summary>
        /// Event when user tries to close the container.
        /// </summary>
        event System.ComponentModel.CancelEventHandler UserClosing;

        /// <summary>
        /// Event when the control is removed.
        /// </summary>
        event CancelControlEventHandler ControlRemove;

        /// <summary>
        /// Event when the control is removed.
        /// </summary>
        event NameEventHandler ControlRemoved;

        /// <summary>
        /// Event when a control is loaded and enabled.
        /// </summary>
        event NameEventHandler ControlDisplayed;

        /// <summary>
        /// Event when a control is unloaded and disabled.
        /// </summary>
        event NameCancelEventHandler ControlUnload;

        /// <summary>
        /// Event when the visibility of the container changes.
        /// </summary>
        event EventHandler VisibleChanged;
    }

    /// <summary>
    /// An interface holding a popup menu.
    /// </summary>
    public interface IPopupMenu
    {
        /// <summary>
        /// Language resource to extract the text portion of popup menu.
        /// </summary>
        System.Resources.ResourceManager Resource { get; set; }

        /// <summary>
        /// Show the popup menu.
        /// </summary>
        /// <param name="x">X-coordinate of the upper-left corner of the popup menu.</param>
        /// <param name="y">Y-coordinate of the upper-left corner of the popup menu.</param>
        void Show(double x, double y);

        /// <summary>
        /// Visibility of popup menu.
        /// </summary>
        bool Visible { get; set; }
    }

    #endregion
}
