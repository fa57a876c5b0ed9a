using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generic interface for defining toolstrip and menu extensions to the Generic-Layout.
    /// </summary>
    public interface IToolStrip2 : IToolStrip
    {
        /// <summary>
        /// Adds menu items on top of the tool-strip items.
        /// </summary>
        ToolStripItemCollection MenuItemCollection { get; }
    }
}
