/*
 * Login provider that is also a control and shows itself as a dialog.
 */
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface ILoginProviderUI : ILoginProvider, IPlugin, IControl
    {
        DialogResult ShowDialog(IWin32Window owner);
    }
}
