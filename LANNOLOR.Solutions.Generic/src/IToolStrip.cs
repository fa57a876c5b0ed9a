using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generic interface for defining toolstrip extensions to the Generic-Layout.
    /// </summary>
    /// <remarks>
    /// Generic ToolStrip extensions are extensions, that can contain extensions for 
    /// one or several <see cref="IModule"/>s depending on the implementation.
    /// </remarks>
    public interface IToolStrip : IControl, IPlugin
    {
        /// <summary>
        /// Names the tool strip type and the data types it supports.
        /// </summary>
        IToolStripDescription Description { get; }
        ToolStripItemCollection ToolStripItemCollection { get; }
        /// <summary>
        /// The data view that the strip's items currently act on.
        /// </summary>
        IDataViewControl CurrentDataView { get; set; }
    }
}
