/*
 * Plug-in contract that holds login credentials, login flags and connection and workspace choices,
 * then logs into an application through Login.
 */
using System.Collections;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface ILoginProvider : IPlugin
    {
        bool AlwaysUseCredentials { get; set; }
        bool AutoLogin { get; set; }
        string UserName { get; set; }
        string UserPassword { get; set; }
        string SelectedConnection { get; set; }
        string SelectedWorkspace { get; set; }
        /// <summary>
        /// Write-only: callers supply the connection list but cannot read it back.
        /// </summary>
        IList AvailableConnections { set; }

        void Login(IApplication application);
    }
}
