// Stand-in for the LANNOLOR.DHIfl assembly, which is not in this tree: only the member the
// library calls, GetInstallationRoot.
using System;
using System.IO;

namespace LANNOLOR.DHIfl
{
    /// <summary>
    /// Locates the installation's configuration files.
    /// </summary>
    public static class LANNOLORConfigFiles
    {
        /// <summary>
        /// The folder the running program is installed in.
        /// </summary>
        public static string GetInstallationRoot()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
