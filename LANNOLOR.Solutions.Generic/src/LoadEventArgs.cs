using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Simple class used to fire a <see cref="LANNOLOR.Solutions.Generic.GenericApplication.LoadFailed">LoadFailed Event</see>.
    /// </summary>
    /// <seealso cref="System.EventArgs">EventArgs Base Class</seealso>
    /// <seealso cref="LANNOLOR.Solutions.Generic.ObjectEventArgs">ObjectEventArgs Class</seealso>
    /// <example> 
    /// Example showing how to handle the LoadFailed event by a <see cref="LANNOLOR.Solutions.Generic.GenericApplication">GenericApplication </see>.
    /// <code title="Example" description="The following example shows how to handle the LoadFailed event." lang="CS">
    /// <![CDATA[
    ///		GenericApplication.LoadFailed += new LoadEventHandler(method2);
    ///		private void method2(object sender, LoadEventArgs e)
    /// 	{
    ///			string message = e.Message;
    /// 		if (e.Reason == LoadEventArgs.ReasonEnum.ModuleFailed )
    /// 		{
    ///				// module failed to load
    ///				// do something to handle the error like notifiy the user
    /// 		}
    ///			else if (e.Reason == LoadEventArgs.ReasonEnum.ToolFailed )
    /// 		{
    ///				// tool failed to load
    ///				// do something to handle the error like notifiy the user
    /// 		}
    ///			else if (e.Reason == LoadEventArgs.ReasonEnum.ExplorerFailed )
    /// 		{
    ///				// explorer failed to load
    ///				// do something to handle the error like notifiy the user
    /// 		}
    ///			else
    /// 		{
    ///				// unkown reason
    ///				// log the error and continue
    /// 		}
    ///	}
    ///]]>
    ///</code>
    /// </example>
    public class LoadEventArgs : System.EventArgs
    {
        #region Enumerations

        /// <summary>
        /// Specifies the reason a load fails.
        /// </summary>
        /// <remarks>The LoadFailed event is raised when one of the following failures occur.</remarks>
        public enum ReasonEnum
        {
            /// <summary>
            /// Specifies that the load operation failed for an unknown reason.
            /// </summary>
            Unknown,

            /// <summary>
            /// Specifies that the load operation failed when loading a <see cref="LANNOLOR.Solutions.Generic.IModule">Module</see>.
            /// </summary>
            ModuleFailed,

            /// <summary>
            /// Specifies that the load operation failed when loading a <see cref="LANNOLOR.Solutions.Generic.ITool">Tool</see>.
            /// </summary>
            ToolFailed,

            /// <summary>
            /// Specifies that the load operation failed when loading a <see cref="IExplorer">Explorer</see>.
            /// </summary>
            ExplorerFailed
        }

        #endregion

        #region Fields

        /// <summary>
        /// All three fields are set once in the constructor and exposed only through getters, so
        /// handlers cannot alter what they receive.
        /// </summary>
        private string _message;
        private string _plugin;
        /// <summary>
        /// Unknown is the first enum member and so has the value 0; default(ReasonEnum) reads as
        /// Unknown. Members take implicit values 0 to 3, so reordering them changes the stored
        /// numbers.
        /// </summary>
        private ReasonEnum _reason;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadEventArgs"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public LoadEventArgs(string message) : this(ReasonEnum.Unknown, string.Empty, message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadEventArgs"/> class.
        /// </summary>
        /// <param name="reason">The reason the <see cref="LANNOLOR.Solutions.Generic.GenericApplication.LoadFailed">LoadFailed Event</see> is fired.</param>
        /// <param name="plugin">The name of the plugin attempted loaded.</param>
        /// <param name="message">The error message.</param>
        public LoadEventArgs(ReasonEnum reason, string plugin, string message) : base()
        {
            // The message-only constructor arrives here with Unknown and an empty plugin name, so
            // Plugin is empty rather than null in that case; this constructor passes its own
            // arguments through unchanged, null included.
            this._reason = reason;
            this._plugin = plugin;
            this._message = message;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message
        {
            // Returned as given, so it is null when the caller passed null.
            get { return _message; }
        }

        /// <summary>
        /// Gets the operation that caused the exception.
        /// </summary>
        public ReasonEnum Reason
        {
            // Any int can be cast to the enum, so handlers should fall back to generic handling
            // for values outside the named members.
            get { return _reason; }
        }

        /// <summary>
        /// Gets the name of the plugin attempted loaded.
        /// </summary>
        public string Plugin
        {
            get { return _plugin; }
        }

        #endregion
    }
}
