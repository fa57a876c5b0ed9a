using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Use this type for exporting controls through a plugin.
		/// Additionally, it provides member to let the host interact with the DataViewControl 
		/// to explicitely let it know if it actually can be closed - while letting the underlying UI-Controller
		/// decide if it is done or not.<br/>
		/// See example in LANNOLOR.Solutions.UIControllers.ModeSwitcherController (PropertyUIController).
    /// </summary>
    public interface IDataViewControl:IControl, IPlugin
    {
				#region Properties

        /// <summary>
        /// Must be engaged by the UI - implementing the DataViewControl to signify that it can close.
        /// Example: After click on "X" and confirmation on save or not.
        /// </summary>
				bool CanClose { get; }

				/// <summary>
				/// Result the view finished with; Execute extends the standard results.
				/// </summary>
				DialogResult DataViewResult { get; }

        /// <summary>
        /// Host for the view's tool strips.
        /// </summary>
        ToolStripContainer ToolStripContainer { get; }

				#endregion Properties

        #region Methods

				/// <summary>
				/// Requests the view to close; CanClose tells whether it may.
				/// </summary>
				void Close();
				
				#endregion Methods

    }
}
