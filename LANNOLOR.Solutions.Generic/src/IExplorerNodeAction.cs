using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
		/// <summary>
		/// One command offered on tree nodes; Execute runs it and ActionResult holds its outcome.
		/// </summary>
		public interface IExplorerNodeAction
		{
				IList<ITreeNode> Nodes { get; }
				int ImageIndex { get; set; }
				string Text { get; set; }
				bool Enabled { get; set; }
				bool Visible { get; set; }
				string ActionCode { get; set; }
				// to allow for grouping of actions (typically in load/init)
				string ActionGroup { get; set; }
				/// <summary>
				/// Keyboard shortcut for the action.
				/// </summary>
				Keys ShortcutKeys { get; set; }
				// to allow unprotected actions
				bool ReadOnlySafe { get; set; }
				// action to exec
				System.Action Execute { get; set; }
				object ActionResult { get; set; }
		}
}
