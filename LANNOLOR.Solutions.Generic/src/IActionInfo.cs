namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Describes one command of a manager and how its menu item is shown.
    /// </summary>
    public interface IActionInfo
    {
        /// <summary>
        /// Name of manager managing the command
        /// </summary>
        string ManagerName { get; }
        /// <summary>
        /// Name of command that can be exceuted on a control in a shell. E.g. Print for a PrintManager.
        /// The command is seen in the context menu inside a Shell in e.g. the PlotView in the PlotEditor
        /// </summary>
        string CommandName { get; }
        /// <summary>
        /// True allows the command to be executed. False will deactivate (but not hide the menu item)
        /// </summary>
        bool Enabled { get; }
        /// <summary>
        /// True means that the menu item should be visible in a menu
        /// </summary>
        bool Visible { get; }
    }
}
