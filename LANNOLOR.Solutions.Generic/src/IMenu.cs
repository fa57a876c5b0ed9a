/*
 * Plug-in that sets up a menu once it is given the shell through Initialize.
 */
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface IMenu : IPlugin
    {
        void Initialize(IShell shell);
    }
}
