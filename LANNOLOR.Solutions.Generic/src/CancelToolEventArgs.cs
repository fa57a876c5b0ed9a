namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Event arguments for events that can be canceled
    /// </summary>
    public class CancelToolEventArgs : System.ComponentModel.CancelEventArgs
    {  
		#region Fields

		/// <summary>
		/// Set only in the constructor, so handlers can set Cancel but cannot replace the tool.
		/// </summary>
		private ITool _tool;
		
		#endregion

		#region Constructors
		
		/// <summary>
        /// Constructor
        /// </summary>
		/// <param name="tool">The tool</param>
		public CancelToolEventArgs(ITool tool)
		{
			_tool = tool;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets a tool
		/// </summary>
		public ITool Tool	
		{
			get	{	return _tool;	}
		}
		
		#endregion Properties
		
    }
}
