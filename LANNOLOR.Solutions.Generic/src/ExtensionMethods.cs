using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Keeps thisList's order and appends new items from list in order, skipping any already
        /// present, including repeats within list. The cost grows with the product of both sizes.
        /// </summary>
        public static void AddDistinct<T>(this List<T> thisList, List<T> list)
        {
            try
            {
                foreach (T t in list)
                    if (!thisList.Contains(t))
                        thisList.Add(t);
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true. Otherwise it is
                // swallowed, and the list keeps whatever was added so far.
                if (DssEntlib.HandleBusinessLayerException(ex)) throw;
            }
        }


        /// <summary>
        ///     Workaround for installing packages. If the file path is relative, it will be
        ///     prefixed with the assembly or Web application's bin path.
        /// </summary>
        /// <param name="anyString"></param>
        /// <returns></returns>
        public static string CombineWithAppRoot(this string anyString)
        {
            // Path.Combine returns an already rooted path unchanged, and null becomes the root
            // folder itself.
            if (HttpContext.Current != null)
            {
                return Path.Combine(_GetWebBinPath(), anyString ?? string.Empty);
            }
            else
            {
                // On the desktop, the root is the folder of the assembly that defines
                // IApplication.
                Assembly coreAssembly = Assembly.GetAssembly(typeof (IApplication));
                string coreDir = Path.GetDirectoryName(coreAssembly.Location);
                return Path.Combine(coreDir, anyString ?? string.Empty);
            }
        }

        public static List<PropertyGroup> GetPropertyGroups(this ISelectable selectedObject)
        {
            List<PropertyGroup> newPropertyGroups = new List<PropertyGroup>();

            try
            {
                PropertyInfo[] propertyInfos = selectedObject.GetType().GetProperties();

                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    object[] attributes = propertyInfo.GetCustomAttributes(typeof (PropertyGroupAttribute), true);

                    foreach (PropertyGroupAttribute groupAttribute in attributes)
                    {
                        var key = groupAttribute.PropertyGroupKey;
                        var name = groupAttribute.PropertyGroup;
                        var type = groupAttribute.ResourceManagerType;
                        if (name == null)
                        {
                            name = key;
                        }
                        PropertyGroup newPropertyGroup = new PropertyGroup(key, name, type);
                        if (!groupAttribute.IsSorted)
                        {
                            newPropertyGroup.PropertySort = PropertySort.Categorized;
                        }

                        // Duplicate detection relies on PropertyGroup equality, and the first
                        // occurrence in property order is kept.
                        if (!newPropertyGroups.Contains(newPropertyGroup))
                        {
                            newPropertyGroups.Add(newPropertyGroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DssEntlib.HandleBusinessLayerException(ex)) throw;
            }

            return newPropertyGroups;
        }


        /// <summary>
        ///     True if the application is a web application.
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        public static bool IsWebApp(this IApplication application)
        {
            // The application argument is not consulted; only the presence of an HTTP context
            // decides.
            return HttpContext.Current != null;
        }


        /// <summary>
        ///     True if the system is a web system.
        /// </summary>
        /// <returns></returns>
        public static bool IsWebSystem()
        {
            return HttpContext.Current != null;
        }


        public static int TypeCount(this ICollection collection)
        {
            int count = 0;
            List<Type> types = new List<Type>();
            foreach (object o in collection)
            {
                // Counts distinct runtime types. An empty collection gives 0, and a null item
                // throws.
                if (!types.Contains(o.GetType()))
                {
                    types.Add(o.GetType());
                    count++;
                }
            }

            return count;
        }


        /// <summary>
        ///     Gets the path to the root folder of the Web application. This folder will contain the "bin" folder.
        /// </summary>
        /// <param name="application">Application whose root folder is sought.</param>
        /// <returns></returns>
        public static string WebAppRoot(this IApplication application)
        {
            return _GetWebBinPath();
        }


        private static string _webBinPath = null;

        /// <summary>
        ///     Gets the Web system's bin path. This function works by searching in the disk in case the Web
        ///     system is a different directory than the Web application that hosts it.
        /// </summary>
        /// <returns></returns>
        private static string _GetWebBinPath()
        {
            if (IsWebSystem())
            {
                // After the first lookup, the result is cached in a static field for the life of
                // the process.
                if (!string.IsNullOrEmpty(_webBinPath))
                {
                    return _webBinPath;
                }

                // Get the Web application's bin directory
                string hostBinDir = HttpRuntime.BinDirectory;
                // CodeBase is a URI, but its last segment is still the assembly's file name.
                string systemFileName = Path.GetFileName(typeof (ExtensionMethods).Assembly.CodeBase);
                string possibleSystemPath = Path.Combine(hostBinDir, systemFileName);

                if (File.Exists(possibleSystemPath))
                {
                    _webBinPath = hostBinDir;
                    return hostBinDir;
                }

                var webAppRoot = Directory.GetParent(hostBinDir).Parent;

                // Searches every folder below webAppRoot, which the cache limits to the first
                // call. The first match wins.
                string[] systemPaths = Directory.GetFiles(webAppRoot.FullName, systemFileName, SearchOption.AllDirectories);

                if (systemPaths != null && systemPaths.Length > 0)
                {
                    _webBinPath = Path.GetDirectoryName(systemPaths[0]);
                    return _webBinPath;
                }

                _webBinPath = hostBinDir;
                return _webBinPath;
            }
            else
            {
                // Outside a web request this returns null, and so does WebAppRoot.
                return null;
            }
        }
    }
}
