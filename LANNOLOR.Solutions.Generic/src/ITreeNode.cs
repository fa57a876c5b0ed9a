/*
 * Tree node with a tag, a parent and editable text; its TextChanged event uses the WinForms
 * label-edit handler type.
 */
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface ITreeNode
    {
        object Tag { get; }
        ITreeNode Parent { get; }
        string Text { get; set; }
        void BeginEdit();
        void Refresh();        
        event NodeLabelEditEventHandler TextChanged;
    }
}
