using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// This interface must be implemented in order to be treated as a "branch" to the existing or to be created root in the treeview.
    /// </summary>
    public interface IExplorerBranch : INotifyPropertyChanged
    {
        /// <summary>
        /// Branch of the explorer tree; its content is shown through the current perspective.
        /// </summary>
        IExplorerControl Explorer { get; }
        IExplorerPerspective CurrentPerspective { get; set; }
        IList<IExplorerPerspective> AvailablePerspectives { get; }
        string BranchName { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}
