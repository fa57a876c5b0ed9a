using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Declares methods and properties if implemented that allows the control to be used as a plugin
    /// </summary>
    public interface IControl
    {
        /// <summary>
        /// Text shown for the control, such as a tab or pane title.
        /// </summary>
        string Caption { get; }
				Control Control { get; }
				bool Enabled { get; }
				int IconHandle { get; }
				string Name { get; }
				object Tag { get; set; }
				
				/// <summary>
				/// Called with the host shell before the control is used.
				/// </summary>
				void Initialize(IShell shell);
				void Refresh();	
    }
}
