using System;
using System.Linq;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Command line argument suported by the DSS 
    /// The new DSS has supportted to pass "--app" argument to Core application. This arugment means the DSS Application name.
    /// For example, to create an dss application named Sample, the OS command is "DSS.Core.exe --app Sample"
    /// </summary>
    public class DSSCommandLine
    {
        /// <summary>
        /// Get the application arugment value from command line
        /// </summary>
        /// <returns>app value</returns>
        public static string GetArgumentAppValue()
        {
            string appValue = string.Empty;
            try
            {
                string[] argumentArray = Environment.GetCommandLineArgs();
                bool hasAppArgument = false;
                for (int i = 0; i < argumentArray.Length; i++)
                {
                    if (argumentArray[i].Contains("--app"))
                    {
                        hasAppArgument = true;
                        int valueIndex = i + 1;
                        if (valueIndex < argumentArray.Length)
                        {
                            appValue = argumentArray[i + 1];
                            break;
                        }
                    }
                }
                if (!hasAppArgument)
                {
                    return null;
                }
            }
            catch (Exception)
            {
                
            }
            return appValue;
        }
    }
}
