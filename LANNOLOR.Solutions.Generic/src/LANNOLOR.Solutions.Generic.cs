namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    #region Plugin Class
    /// <summary>
    /// Class that defines a plugin and has helper methods to help work with plugins.
    /// </summary>
    public static class Plugin
    {
        #region Static Fields
        /// <summary>
        /// Each thread has its own list. It stays null, and ExceptionList returns an empty list, on
        /// any thread that has not called GetAllPlugins or CreateAllInstances.
        /// </summary>
        [ThreadStatic]
        private static List<Exception> _exceptionList = null;
        /// <summary>
        /// Once the first call has loaded the file, the parsed document is reused by every later
        /// call. Later changes to RuntimeConfig or to the file on disk are not read again. The
        /// include and exclude filters, however, are applied again on every call.
        /// </summary>
        private static XmlDocument _xmlDoc = null;
        private static string[] _includePlugins = null;
        private static string[] _excludePlugins = null;
        /// <summary>
        /// DynamicPluginExclude only ever appends to this list.
        /// </summary>
        private static string[] _dynamicExcludePlugins = null;
        [ThreadStatic]
        private static List<IPluginInfo> _pluginInfoList = null;

        /// <summary>
        /// Default file name, used until RuntimeConfig is set.
        /// </summary>
        private static string _runtimeConfig = "runtime.config";
        #endregion Static Fields

        #region Public Fields
        /// <summary>
        /// Gets the exceptions.
        /// </summary>
        /// <value>The exceptions.</value>
        public static List<Exception> ExceptionList
        {
            get
            {
                // A copy is returned, so later clears of the thread's list do not change what the
                // caller holds.
                var list = new List<Exception>();
                if (_exceptionList == null)
                    return list;
                foreach (var ex in _exceptionList)
                    list.Add(ex);

                return list;
            }
        }

        /// <summary>
        /// Sets the names of plugins to include (semi-colon delimiter).
        /// </summary>
        /// <value>The include plugins.</value>
        public static string IncludePlugins
        {
            // Entries are not trimmed, and a trailing or doubled semicolon leaves an empty entry.
            // String.IndexOf finds an empty string at position 0, so an empty entry matches every
            // plugin name. For example, "A;B;" here makes every plugin excluded, and the same in
            // IncludePlugins lets every plugin through. A null value throws before the field is
            // changed.
            set { _includePlugins = value.Split(';'); }
        }

        /// <summary>
        /// Sets the names of plugins to exclude (semi-colon separated).
        /// </summary>
        /// <value>The exclude plugins.</value>
        public static string ExcludePlugins
        {
            set { _excludePlugins = value.Split(';'); }
        }

        /// <summary>
        /// Gets or sets the runtime config.
        /// </summary>
        /// <value>The runtime config.</value>
        public static string RuntimeConfig
        {
            get { return _runtimeConfig; }
            set
            {
                // The match is case-insensitive and may occur anywhere in the value. For example,
                // "MyApp" becomes "MyApp.runtime.config", while "MyApp.runtime.config" and
                // "Runtime.Config" are kept unchanged. A null value throws.
                var index = value.IndexOf("runtime.config", StringComparison.CurrentCultureIgnoreCase);
                _runtimeConfig = index < 0 ? value + ".runtime.config" : value;
            }
        }

        /// <summary>
        /// Enumeration that defines dynamic plugin disable types.
        /// </summary>
        public enum DynamicPluginDisableType : int
        {
            /// <summary>
            /// The role based
            /// </summary>
            RoleBased = 1,
            /// <summary>
            /// The workspace based
            /// </summary>
            WorkspaceBased = 2
        }
        #endregion Public Fields

        #region Static Constructor
        /// <summary>
        /// Initializes the <see cref="Plugin"/> class.
        /// </summary>
        static Plugin()
        {
            // The static constructor runs before the first use of Plugin. Values set later through
            // IncludePlugins or ExcludePlugins replace these settings. A missing or empty setting
            // leaves the list null, which means no filtering.
            var includePlugins = ConfigurationManager.AppSettings["IncludePlugins"];
            if (!string.IsNullOrEmpty(includePlugins))
            {
                IncludePlugins = includePlugins;
            }
            var excludePlugins = ConfigurationManager.AppSettings["ExcludePlugins"];
            if (!string.IsNullOrEmpty(excludePlugins))
            {
                ExcludePlugins = excludePlugins;
            }
        }
        #endregion Static Constructor

        #region Static Public Methods
        /// <summary>
        /// Gets the list of Assemblies with their respective plugins from the Runtime Config
        /// </summary>
        /// <returns>List of IAssemblyPluginInfo objects (each object is an assembly).</returns>
        public static List<IAssemblyPluginInfo> GetAssemblyInfoList()
        {
            using (var tracer = DssEntlib.StartTrace())
            {
                // Log lines are collected and written once in the finally block, so the trace is
                // written even when reading fails.
                var stringBulider = new StringBuilder();

                var assemblyPluginInfoDictionary = new Dictionary<string, IAssemblyPluginInfo>();
                try
                {
                    try
                    {
                        string fileName = RuntimeConfig.CombineWithAppRoot();

                        if (_xmlDoc == null)
                        {
                            // The document is kept only once it has loaded, so a later call reads
                            // the file again after a failure.
                            XmlDocument xmlDoc = new XmlDocument();
                            // With no resolver, external DTDs and entities referenced by the file
                            // are not fetched during Load.
                            xmlDoc.XmlResolver = null;
                            xmlDoc.Load(fileName);
                            _xmlDoc = xmlDoc;
                        }
                        stringBulider.AppendLine(string.Format("Plugin.GetAssemblyInfoList - Get Assembly Info list from runtime.config {0}", fileName));
                        // Plugin elements are matched by exact, case-sensitive tag name at any
                        // depth in the document.
                        XmlNodeList nodeList = _xmlDoc.GetElementsByTagName("Plugin");
                        foreach (XmlNode node in nodeList)
                        {
                            IAssemblyPluginInfo assemblyPluginInfo = null;

                            // A Plugin element without an Assembly, Name or Type attribute throws
                            // NullReferenceException here. That stops reading of the remaining
                            // elements; plugins gathered so far are still returned unless the
                            // exception is rethrown.
                            if (assemblyPluginInfoDictionary.ContainsKey(node.Attributes["Assembly"].Value))
                            {
                                assemblyPluginInfo = assemblyPluginInfoDictionary[node.Attributes["Assembly"].Value];
                            }
                            // An assembly enters the dictionary only together with its first
                            // plugin that passes the filters. Skipped plugins leave no entry, so
                            // every returned assembly has at least one plugin.
                            if (assemblyPluginInfo == null)
                            {
                                assemblyPluginInfo = new AssemblyPluginInfo();
                                assemblyPluginInfo.FileName = node.Attributes["Assembly"].Value;

                                IPluginInfo pluginInfo = new PluginInfo();
                                pluginInfo.Name = node.Attributes["Name"].Value;
                                pluginInfo.TypeName = node.Attributes["Type"].Value;
                                pluginInfo.AssemblyPluginInfo = assemblyPluginInfo;
                                if (node.Attributes["InitializeData"] != null)
                                {
                                    pluginInfo.InitializeData = node.Attributes["InitializeData"].Value;
                                }

                                // Exclusion wins over inclusion: a name matching both lists is
                                // skipped.
                                if (_ShallExclude(pluginInfo.Name, _excludePlugins) || !_ShallInclude(pluginInfo.Name, _includePlugins))
                                {
                                    stringBulider.AppendLine("Plugin.GetAssemblyInfoList - Plugin " + pluginInfo.Name + " skipped due to IncludePlugin/ExcludePlugin property");
                                    continue;
                                }
                                else
                                {
                                    stringBulider.AppendLine(string.Format("Plugin.GetAssemblyInfoList - Plugin found for Assembly {0} - {1} ", assemblyPluginInfo.FileName, pluginInfo.Name));
                                    assemblyPluginInfo.PluginInfoList.Add(pluginInfo);
                                    assemblyPluginInfoDictionary.Add(node.Attributes["Assembly"].Value, assemblyPluginInfo);
                                }
                            }
                            else
                            {
                                IPluginInfo pluginInfo = new PluginInfo();
                                pluginInfo.Name = node.Attributes["Name"].Value;
                                pluginInfo.TypeName = node.Attributes["Type"].Value;
                                pluginInfo.AssemblyPluginInfo = assemblyPluginInfo;
                                if (node.Attributes["InitializeData"] != null)
                                {
                                    pluginInfo.InitializeData = node.Attributes["InitializeData"].Value;
                                }

                                if (_ShallExclude(pluginInfo.Name, _excludePlugins) || !_ShallInclude(pluginInfo.Name, _includePlugins))
                                {
                                    stringBulider.AppendLine("Plugin.GetAssemblyInfoList - Plugin " + pluginInfo.Name + " skipped due to IncludePlugin/ExcludePlugin property");
                                    continue;
                                }

                                stringBulider.AppendLine(string.Format("Plugin.GetAssemblyInfoList - Plugin found for Assembly {0} - {1} ", assemblyPluginInfo.FileName, pluginInfo.Name));
                                assemblyPluginInfo.PluginInfoList.Add(pluginInfo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        stringBulider.AppendLine("Plugin.GetAssemblyInfoList - failed reading runtime.config file, ex = " + ex.ToString());
                        // The exception propagates only when HandleRecoverableException returns
                        // true. Otherwise the method returns whatever was gathered before the
                        // failure.
                        if (ex.HandleRecoverableException())
                            throw;
                    }
                }
                finally
                {
                    _Trace(stringBulider.ToString());
                }
                // A new list is returned on every call, so callers may change it freely.
                return new List<IAssemblyPluginInfo>(assemblyPluginInfoDictionary.Values);
            }
        }

        /// <summary>
        /// Gets the list of only those AssemblyInfo that type matches as of this type <see cref="T"/>.
        /// </summary>
        /// <typeparam name="T">Type of interface within the Runtime Config.</typeparam>
        /// <returns>List of Assembly Info.</returns>
        public static List<IAssemblyPluginInfo> GetAssemblyInfoList<T>()
        {
            using (var tracer = DssEntlib.StartTrace())
            {
                // Each returned assembly is a new object that holds only the plugins of type T.
                var infoList = new List<IAssemblyPluginInfo>();
                try
                {
                    _Trace(string.Format("Plugin.GetAssemblyInfoList - Get Assembly Info list for type {0} from runtime.config", typeof(T).FullName));
                    foreach (var assemblyInfo in GetAssemblyInfoList())
                    {
                        IAssemblyPluginInfo newAssemblyInfo = new AssemblyPluginInfo();
                        newAssemblyInfo.FileName = assemblyInfo.FileName;
                        foreach (var pluginInfo in assemblyInfo.PluginInfoList)
                        {
                            // This is an exact, case-sensitive comparison of the Type attribute
                            // with the full name of T. A plugin entry is returned only for the T
                            // whose FullName equals its Type text.
                            if (typeof(T).FullName == pluginInfo.TypeName)
                            {
                                newAssemblyInfo.PluginInfoList.Add(pluginInfo);
                            }
                        }
                        // Assemblies with no plugin of type T are left out, so every returned
                        // entry has at least one plugin.
                        if (newAssemblyInfo.PluginInfoList.Count > 0)
                            infoList.Add(newAssemblyInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the requested type name, and an empty or partial
                    // list is returned unless the exception is rethrown.
                    _Trace("Plugin.GetAssemblyInfoList - " + typeof(T).FullName + " failed reading runtime.config file, ex = " + ex.ToString());
                    if (ex.HandleRecoverableException())
                        throw;
                }
                return infoList;
            }
        }

        /// <summary>
        /// Creates the instance from the plugin info
        /// </summary>
        /// <typeparam name="T">Type of plugin within info.</typeparam>
        /// <param name="pluginInfo">The Plugin Info. For example, IPluginInfo.</param>
        /// <returns>Newly created instance.</returns>
        public static T CreateInstance<T>(IPluginInfo pluginInfo)
        {
            using (var tracer = DssEntlib.StartTrace())
            {
                // Stays null when type lookup or creation fails.
                object instance = null;
                Type type = null;
                try
                {
                    type = pluginInfo.GetPluginType();
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // plugin type.
                    instance = Activator.CreateInstance(type);
                    DssEntlib.LogWrite("Plugin.CreateInstance - Created Instance of Plugin - " + type.FullName);
                }
                catch (Exception ex)
                {
                    DssEntlib.LogWrite("Plugin.CreateInstance - " + pluginInfo.Name + " failed creation, ex = " + ex.ToString());
                    // If the exception is not rethrown, instance stays null and the method falls
                    // through to return default(T).
                    if (new PluginLoadException(string.Format("Unable to load plugin {0}", pluginInfo.Name), ex).HandleRecoverableException())
                        throw;
                }
                // A null instance fails the "is" test, so both a failed creation and a type that
                // does not implement T end up returning default(T).
                if (instance is T)
                {
                    return (T)instance;
                }
                else
                {
                    DssEntlib.LogWrite("Plugin.CreateInstance - " + pluginInfo.Name + " is not of " + typeof(T) + " type.");
                    return default(T);
                }
            }
        }

        /// <summary>
        /// Gets all plugins.
        /// </summary>
        /// <typeparam name="T">Type of plugin within info.</typeparam>
        /// <returns>List of IPluginInfo objects.</returns>
        public static List<IPluginInfo> GetAllPlugins<T>()
        {
            if (_exceptionList == null)
            {
                _exceptionList = new List<Exception>();
            }
            // The list is cleared on each call, so ExceptionList reports only the failures of the
            // latest call on this thread.
            _exceptionList.Clear();
            if (_pluginInfoList == null)
            {
                _pluginInfoList = new List<IPluginInfo>();
            }
            // _pluginInfoList is kept per thread and is refilled on every call. Callers get a copy
            // at the end of the method.
            _pluginInfoList.Clear();

            using (var tracer = DssEntlib.StartTrace())
            {
                DssEntlib.LogWrite("Plugin.GetAllPlugins - Get Plugins for type - " + typeof(T).FullName);
                List<IAssemblyPluginInfo> assemblyInfoList = GetAssemblyInfoList<T>();
                foreach (var assemblyInfo in assemblyInfoList)
                {
                    // The assembly path is resolved against the application root before any of its
                    // plugins is loaded.
                    var assemblyFile = assemblyInfo.FileName.CombineWithAppRoot();
                    try
                    {
                        foreach (var pluginInfo in assemblyInfo.PluginInfoList)
                        {
                            // Role and workspace exclusions apply here, at load time. The
                            // Include/Exclude filters apply earlier, when the config is read.
                            // DynamicPluginExclude must run before this call for its entries to
                            // take effect.
                            var doSkip = _ShallExclude(pluginInfo.Name, _dynamicExcludePlugins);
                            if (doSkip)
                            {
                                DssEntlib.LogWrite("Plugin.GetAllPlugins - Plugin skipped for this role - " + pluginInfo.Name);
                                continue;
                            }
                            // The assembly is loaded only when at least one of its plugins
                            // survives the dynamic exclusions. Loading the same path again returns
                            // the assembly already loaded.
                            var assembly = Assembly.LoadFrom(assemblyFile);
                            DssEntlib.LogWrite("Plugin.GetAllPlugins - Assembly loaded as " + assembly.FullName);
                            if (pluginInfo.TypeName != null)
                            {
                                DssEntlib.LogWrite("Plugin.GetAllPlugins - Plugin found for the loaded assembly - " + pluginInfo.Name);
                            }
                            else
                            {
                                DssEntlib.LogWrite("Plugin.GetAllPlugins - Cannot load plugin - " + pluginInfo.Name);
                                // This is caught below and ends processing of this assembly.
                                // Plugins of the same assembly that were already added stay in the
                                // result.
                                throw new PluginLoadException(string.Format("Unable to load plugin '{0}'.", pluginInfo.Name));
                            }
                            _pluginInfoList.Add(pluginInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        _Trace("Plugin.GetAllPlugins - " + typeof(T).FullName + " failed loading, ex = " + ex.ToString());
                        // One entry is recorded per failing assembly, named by file name only.
                        // Processing continues with the next assembly unless the exception is
                        // rethrown.
                        _exceptionList.Add(new ApplicationException("Unable to load assembly - " + Path.GetFileName(assemblyFile), ex));
                        if (ex.HandleRecoverableException())
                            throw;
                    }
                }
                return new List<IPluginInfo>(_pluginInfoList);
            }
        }

        /// <summary>
        /// Creates all instances.
        /// </summary>
        /// <typeparam name="T">Type of plugin info.</typeparam>
        /// <returns>List of objects.</returns>
        public static List<T> CreateAllInstances<T>()
        {
            using (var tracer = DssEntlib.StartTrace())
            {
                var instanceList = new List<T>();

                if (_exceptionList == null)
                {
                    _exceptionList = new List<Exception>();
                }
                // GetAllPlugins clears the list again. After this method returns, the list holds
                // the load failures of that call, followed by the creation failures added below.
                _exceptionList.Clear();
                _Trace("Plugin.CreateAllInstances - Get Plugin list for type - " + typeof(T).FullName);
                List<IPluginInfo> pluginInfoList = GetAllPlugins<T>();
                foreach (var pluginInfo in pluginInfoList)
                {
                    try
                    {
                        var instance = CreateInstance<T>(pluginInfo);
                        // Null results are dropped without an entry in ExceptionList; only
                        // exceptions that escape CreateInstance are recorded.
                        if (instance != null)
                        {
                            instanceList.Add(instance);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions rethrown by CreateInstance reach this point. One failing
                        // plugin does not stop the others from being created.
                        _exceptionList.Add(new ApplicationException("Unable to create instance of plugin: " + pluginInfo.Name, ex));
                    }
                }
                return instanceList;
            }
        }

        /// <summary>
        /// Dynamically plugins to exclude based on the type and key provided and a 
        /// text file using certain key format
        /// </summary>
        /// <param name="disableType">Type of the disable.</param>
        /// <param name="key">The key.</param>
        /// <param name="dynamicPluginConfig">The dynamic plugin config.</param>
        public static void DynamicPluginExclude(DynamicPluginDisableType disableType, string key, string dynamicPluginConfig)
        {
            // A missing file is not an error; exclusions from earlier calls stay in force.
            if (!File.Exists(dynamicPluginConfig))
                return;

            using (var reader = new StreamReader(dynamicPluginConfig))
            {
                string line;
                // Plugin names collected from matched sections, joined with ';'.
                string disabledPlugins = string.Empty;
                // Holds across lines until the next bracketed header.
                bool isRoleMatched = false;

                List<string> excludeList = new List<string>();
                // Earlier exclusions are copied so that this call appends to them.
                if (_dynamicExcludePlugins != null && _dynamicExcludePlugins.Length > 0)
                    excludeList.AddRange(_dynamicExcludePlugins);

                // Format:
                // [role:RoleName]
                // Plugins to disable
                //
                // [role:RoleName2] ...
                while ((line = reader.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        if (line.StartsWith("[role:") && disableType == DynamicPluginDisableType.RoleBased)
                        {
                            // "[role:" is 6 characters, so the key must start right after the
                            // prefix. It is matched case-insensitively and only as a prefix: key
                            // "Admin" also matches the header "[role:Administrators]". Every later
                            // letter-led line belongs to this section until the next header.
                            isRoleMatched = line.IndexOf(key, StringComparison.InvariantCultureIgnoreCase) == 6;
                        }
                        else if (line.StartsWith("[workspace:") && disableType == DynamicPluginDisableType.WorkspaceBased)
                        {
                            // "[workspace:" is 11 characters, so the key must start at index 11.
                            // The prefix itself is case-sensitive, while the key is not.
                            isRoleMatched = line.IndexOf(key, StringComparison.InvariantCultureIgnoreCase) == 11;
                        }
                        else if (line.StartsWith("["))
                        {
                            // Any other bracketed line ends the current section, including a
                            // header of the kind not being processed. A role section therefore
                            // stops at the next "[workspace:" line.
                            isRoleMatched = false;
                        }
                    }
                    // Only lines whose first character is a letter count as plugin names. Header
                    // lines start with '[' and are never taken. Indented lines and lines starting
                    // with a digit or '#' are ignored. Blank lines do not end a section.
                    if (isRoleMatched && !string.IsNullOrEmpty(line) && Char.IsLetter(line[0]))
                    {
                        // For example, the lines "Alpha" and "Beta" build "Alpha;Beta;". The
                        // trailing semicolon is then removed, giving "Alpha;Beta".
                        disabledPlugins += line.Trim() + ";";
                    }
                }
                // The trailing semicolon is removed only when it is the last character. For
                // example, "Alpha;" becomes "Alpha".
                int lastindex = disabledPlugins.Trim().LastIndexOf(';');
                if (lastindex > 0 && lastindex == disabledPlugins.Length - 1)
                {
                    disabledPlugins = disabledPlugins.Remove(lastindex);
                }
                if (disabledPlugins.Length > 0)
                {
                    // All spaces are removed, so the entry "My Plugin" becomes "MyPlugin" and will
                    // only match names containing "MyPlugin". Tabs inside a line are kept.
                    disabledPlugins = disabledPlugins.Replace(" ", string.Empty);
                    excludeList.AddRange(disabledPlugins.Split(';'));
                    // Existing entries were copied into excludeList first, so each call adds to
                    // earlier exclusions and never removes any. Duplicates are kept. If the file
                    // yields no names, the field is left as it was.
                    _dynamicExcludePlugins = excludeList.ToArray();
                }
            }

        }

        /// <summary>
        /// Gets the date of the last change.
        /// </summary>
        /// <returns>Date of latest change.</returns>
        /// <remarks>By checking plugin assmeblies ONLY. Does NOT include the LANNOLOR.DHIfl.dll </remarks>
        public static DateTime GetDateOfLastChange()
        {
            DateTime dateLastChange = DateTime.MinValue;
            // Only assemblies that declare a plugin of type IDTO are checked. Files that do not
            // exist are skipped.
            List<IAssemblyPluginInfo> infoList = GetAssemblyInfoList<IDTO>();
            foreach (var assemblyInfo in infoList)
            {
                var fileName = assemblyInfo.FileName.CombineWithAppRoot();
                if (File.Exists(fileName))
                {
                    var fi = new FileInfo(fileName);
                    if (fi.LastWriteTime > dateLastChange)
                        dateLastChange = fi.LastWriteTime;
                }
            }
            // Returns DateTime.MinValue when no listed assembly file exists. The times are local
            // LastWriteTime values.
            return dateLastChange;
        }

        /// <summary>
        /// Adds the given plugin name to the list of plugins to exclude.
        /// </summary>
        /// <param name="name">Name of the plugin.</param>
        public static void ExcludeManager(string name)
        {
            // The array grows by one per call. The new name takes effect from the next
            // GetAssemblyInfoList call, because filters are applied each time the document is
            // read.
            Array.Resize(ref _excludePlugins, _excludePlugins == null ? 1 : _excludePlugins.Length + 1);
            _excludePlugins[_excludePlugins.Length - 1] = name;
        }

        #endregion Static Public Methods

        #region Static Private Methods
        /// <summary>
        /// Determine whether or not specific plugin shall be excluded (e.g. based on the configuration)
        /// </summary>
        /// <param name="pluginName">Name of the plugin.</param>
        /// <param name="excludePlugins">List of plugins to exclude, based on the configuration</param>
        /// <returns>"True" if plugin shall be ecluded</returns>
        private static bool _ShallExclude(string pluginName, string[] excludePlugins)
        {
            // A null or empty list excludes nothing.
            if (excludePlugins == null || excludePlugins.Length == 0)
                return false;

            foreach (var excludeType in excludePlugins)
            {
                // This is a case-insensitive substring test, not an equality test. The entry
                // "Chart" excludes both "ChartView" and "PieChart". The parameter receives the
                // plugin Name from the config, not its Type.
                if (pluginName.IndexOf(excludeType, StringComparison.InvariantCultureIgnoreCase) > -1)
                    return true;

            }
            return false;
        }

        private static bool _ShallInclude(string pluginName, string[] includePlugins)
        {
            // With no include list every plugin is included. Otherwise a plugin name must contain
            // at least one entry, compared case-insensitively.
            if (includePlugins == null || includePlugins.Length == 0)
                return true;

            bool isMatched = false;
            foreach (var includeType in includePlugins)
            {
                if (pluginName.IndexOf(includeType, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    isMatched = true;
                    break;
                }
            }
            if (includePlugins.Length > 0 && !isMatched)
                return false;
            return true;
        }

        private static void _Trace(string s)
        {
            DssEntlib.LogWrite(s);
        }

        #endregion Static Private Methods
    }
    #endregion Plugin Class

    #region SelectedObjectsChangingEventArgs Class
    /// <summary>
    /// EventArgs class for when the selected objects changes. Need to add objects to the SelectedObjectsChanging event here (from any place activated after the changes),
    ///  because the Selection in any places where the this class is used may not be changed.
    /// </summary>
    public class SelectedObjectsChangingEventArgs : EventArgs
    {
        /// <summary>
        /// The selection array passed to the constructor is kept as given, and its length is the
        /// one every added array must match.
        /// </summary>
        ISelectable[] _selectedObjects;
        System.Collections.ObjectModel.ObservableCollection<ISelectable[]> _additionalObjectsCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedObjectsChangingEventArgs"/> class.
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        public SelectedObjectsChangingEventArgs(ISelectable[] selectedObjects)
        {
            _selectedObjects = selectedObjects;
            _additionalObjectsCollection = new System.Collections.ObjectModel.ObservableCollection<ISelectable[]>();
            // Every array added to AdditionalObjectsCollection is validated by the handler below.
            _additionalObjectsCollection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_AdditionalObjects_CollectionChanged);
        }

        /// <summary>
        /// Gets the selected objects.
        /// </summary>
        /// <value>The selected objects.</value>
        public ISelectable[] SelectedObjects
        {
            get { return _selectedObjects; }
        }

        /// <summary>
        /// Gets the additional objects collection.
        /// </summary>
        /// <value>The additional objects collection.</value>
        public System.Collections.ObjectModel.ObservableCollection<ISelectable[]> AdditionalObjectsCollection
        {
            get { return _additionalObjectsCollection; }
        }

        private void _AdditionalObjects_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions are checked. Setting an item by index raises Replace and passes
            // without these checks.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // ObservableCollection raises CollectionChanged after inserting the item, so
                    // an item that fails these checks is already in the collection when the
                    // exception is thrown.
                    foreach (ISelectable[] selectables in e.NewItems)
                    {
                        // Each added array must have exactly as many elements as SelectedObjects.
                        // A null selection makes Add throw NullReferenceException.
                        if (selectables.Length != _selectedObjects.Length)
                            throw new IndexOutOfRangeException();
                        // TypeCount must return exactly 1 for the added array.
                        if (selectables.TypeCount() != 1)
                            throw new TypeLoadException();
                    }
                    break;
            }
        }
    }
    #endregion SelectedObjectsChangingEventArgs Class

    #region ShellExtensionEventArgs Class
    /// <summary>
    /// Class that extends the <see cref="EventArgs"/> class. Passes the relevant shell extension with the event.
    /// </summary>
    public class ShellExtensionEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Being a CancelEventArgs, Cancel starts false, and handlers may set it to true.
        /// </summary>
        private IShellExtension _shellExtension;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellExtensionEventArgs"/> class with a shell extension.
        /// </summary>
        /// <param name="shellExtension">Instance of a shell extension.</param>
        public ShellExtensionEventArgs(IShellExtension shellExtension)
        {
            _shellExtension = shellExtension;
        }

        /// <summary>
        /// Gets the relevant shell extension with the event.
        /// </summary>
        /// <value>Instance of a shell extension.</value>
        public IShellExtension ShellExtension
        {
            get { return _shellExtension; }
        }
    }
    #endregion ShellExtensionEventArgs Class

    #region ExportEntryImportFailingEventArgs Class
    /// <summary>
    /// EventArgs class for indicating that a Import operation of an ExportEntry has failed, but an Attempt may be
    /// made to retry. "Retry" is False by default; set it to True to retry the Import.
    /// </summary>
    public class ExportEntryImportFailingEventArgs : ExportEntryImportFailedEventArgs
    {
        string _failureReason;
        /// <summary>
        /// Retry starts false, so the import is retried only if a handler sets it to true.
        /// </summary>
        bool _retry = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEntryImportFailingEventArgs"/> class.
        /// </summary>
        /// <param name="exportEntry">The export entry.</param>
        /// <param name="failureReason">The failure reason.</param>
        public ExportEntryImportFailingEventArgs(IExportEntry exportEntry, string failureReason)
            : base(exportEntry, failureReason)
        {
            // The reason is also passed to the base class. This copy is stored separately and is
            // not read by the members of this class.
            _failureReason = failureReason;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Retry the failed operation.
        /// </summary>
        /// <value><c>true</c> if retry; otherwise, <c>false</c>.</value>
        public bool Retry
        {
            get { return _retry; }
            set { _retry = value; }
        }
    }
    #endregion ExportEntryImportFailingEventArgs Class

    #region PropertyCategoryAttribute Class
    /// <summary>
    /// Inherits the CategoryAttribute class, and adds proper Languaging support for .Net Fx 3.5, since
    /// the Attribute Class Bases currently does not support Languaging - i.e. dynamic Property Category
    /// names.
    /// </summary>
    /// <example>
    /// The following code example shows how to apply this attribute, as well as employing Languaging on your item caption
    /// <code>
    /// [TypeConverter(typeof(PropertySorter))]
    /// public class MyModelItem : IModelItem
    /// 	{
    /// 		private double _dblTest1val, _dblTest2val;
    /// 
    /// 		[PropertyCategory("Implementation", typeof(ResourceManagerProvider))]
    /// 		public double DblTest1
    /// 		{
    /// 			get { return _dblTest1val; }
    /// 			set { _dblTest1val = value; }
    /// 		}
    /// 
    /// 		[PropertyCategory("Configuration", typeof(ResourceManagerProvider))]
    /// 		public double DblTest2
    /// 		{
    /// 			get { return _dblTest2val; }
    /// 			set { _dblTest2val = value; }
    /// 		}
    /// 	}
    /// </code>
    /// </example>
    public class PropertyCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        #region Private Fields
        /// <summary>
        /// The key is also passed to the base constructor, so it is the category text until
        /// GetLocalizedString replaces it.
        /// </summary>
        private Type _resourceManagerProvider;
        private string _propertyCategoryKey = string.Empty;
        /// <summary>
        /// Zero means no tab prefix, and negative values also add none.
        /// </summary>
        private int _sortOrder = 0;
        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyCategoryAttribute"/> class.
        /// </summary>
        /// <param name="propertyCategoryKey">The property category key.</param>
        /// <param name="resourceManagerProvider">The resource manager provider.</param>
        public PropertyCategoryAttribute(string propertyCategoryKey, Type resourceManagerProvider)
            : base(propertyCategoryKey)
        {
            try
            {
                _propertyCategoryKey = propertyCategoryKey;
                _resourceManagerProvider = resourceManagerProvider;
            }
            catch { }

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyCategoryAttribute"/> class.
        /// </summary>
        /// <param name="propertyCategoryKey">The property category key.</param>
        /// <param name="resourceManagerProvider">The resource manager provider.</param>
        /// <param name="sortOrder">The sort order.</param>
        public PropertyCategoryAttribute(string propertyCategoryKey, Type resourceManagerProvider, int sortOrder)
            : this(propertyCategoryKey, resourceManagerProvider)
        {
            _sortOrder = sortOrder;
        }

        #endregion Constructor

        #region Protected Methods
        /// <summary>
        /// Gets the localized string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected override string GetLocalizedString(string value)
        {
            // The category key passed to the constructor is always looked up, and the value
            // argument is not used. CategoryAttribute calls this method only once and keeps the
            // result.
            string localizedLabel = LookupResource(_resourceManagerProvider, _propertyCategoryKey);
            // The label is prefixed with one tab character per sort step, so sortOrder 2 gives
            // "\t\tLabel". The tabs change where the category sorts in a property grid without
            // adding visible text.
            for (int i = 0; i < _sortOrder; i++)
            {
                localizedLabel = "\t" + localizedLabel;
            }
            return localizedLabel;
        }
        #endregion Protected Methods

        /// <summary>
        /// Reflects the type provided to find the property of type System.Resources.ResourceManager and
        /// extracts the requested resource, provided it exists.
        /// </summary>
        /// <param name="resourceManagerProvider">The Resx type you want to reflect.</param>
        /// <param name="resourceKey">Name of the resource.</param>
        /// <returns></returns>
        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            // Only non-public static properties are searched. This fits generated resource classes
            // whose ResourceManager property is internal, like Generic. A class whose
            // ResourceManager property is public is not found, and the key is returned. A null
            // provider type throws.
            foreach (PropertyInfo property in resourceManagerProvider.GetProperties(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (property.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    System.Resources.ResourceManager resourceManager = (System.Resources.ResourceManager)property.GetValue(null, null);
                    // The lookup uses the current UI culture. A missing resource returns the key
                    // itself, so the category shows the raw key.
                    string resourceValue = resourceManager.GetString(resourceKey);
                    return resourceValue ?? resourceKey;
                }
            }
            return resourceKey;
        }
    }
    #endregion PropertyCategoryAttribute Class

    #region Generic Class
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Generic {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Generic() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on first use and then reused. Without a lock, two threads
                // may each create one on the first call; both read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANNOLOR.Solutions.Generic.Generic", typeof(Generic).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; standalone=&quot;yes&quot;?&gt;
        ///&lt;xs:schema id=&quot;NewDataSet&quot; xmlns=&quot;&quot; xmlns:xs=&quot;http://www.w3.org/2001/XMLSchema&quot; xmlns:msdata=&quot;urn:schemas-microsoft-com:xml-msdata&quot;&gt;
        ///  &lt;xs:element name=&quot;NewDataSet&quot; msdata:IsDataSet=&quot;true&quot; msdata:MainDataTable=&quot;Table&quot; msdata:UseCurrentLocale=&quot;true&quot;&gt;
        ///    &lt;xs:complexType&gt;
        ///      &lt;xs:choice minOccurs=&quot;0&quot; maxOccurs=&quot;unbounded&quot;&gt;
        ///        &lt;xs:element name=&quot;Table&quot;&gt;
        ///          &lt;xs:complexType&gt;
        ///            &lt;xs:sequence&gt;
        ///              &lt;xs:element name=&quot;Name&quot; type=&quot;xs:string&quot;  [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string BaseSchema {
            get {
                // While resourceCulture is null, lookups use the current thread's UI culture.
                return ResourceManager.GetString("BaseSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign value to read-only property.
        /// </summary>
        internal static string CannotAssignValuetoReadOnlyProperty {
            get {
                return ResourceManager.GetString("CannotAssignValuetoReadOnlyProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        /// </summary>
        internal static string Connection_Failed {
            get {
                return ResourceManager.GetString("Connection_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Val connection time out.
        /// </summary>
        internal static string Connection_TimeOut {
            get {
                return ResourceManager.GetString("Connection_TimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created Event Source {0}..
        /// </summary>
        internal static string CreatedEventSource {
            get {
                return ResourceManager.GetString("CreatedEventSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Log Source.
        /// </summary>
        internal static string EventLogSource {
            get {
                return ResourceManager.GetString("EventLogSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exited Event Source {0}..
        /// </summary>
        internal static string ExitingEventSource {
            get {
                return ResourceManager.GetString("ExitingEventSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due to incorrect system setup or invalid operation the application has been stopped..
        /// </summary>
        internal static string InvalidOperationExceptionCaption {
            get {
                return ResourceManager.GetString("InvalidOperationExceptionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due to an invalid operation or a system error the application has been shut down. The system dump and error log has been written to {0}.
        /// </summary>
        internal static string InvalidOperationExceptionErrorMessage {
            get {
                return ResourceManager.GetString("InvalidOperationExceptionErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to combine \ with {0}.
        /// </summary>
        internal static string Path_Combine {
            get {
                return ResourceManager.GetString("Path_Combine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to validate \ and {0}.
        /// </summary>
        internal static string Path_Empty {
            get {
                return ResourceManager.GetString("Path_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to format \ to {0}.
        /// </summary>
        internal static string Path_Format {
            get {
                return ResourceManager.GetString("Path_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get relative path for {0}.
        /// </summary>
        internal static string Path_GetRelativePath {
            get {
                return ResourceManager.GetString("Path_GetRelativePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The sender could not locate the path in &lt;{0}&gt;.
        /// </summary>
        internal static string PathNotFoundInObject {
            get {
                return ResourceManager.GetString("PathNotFoundInObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security error.
        /// </summary>
        internal static string SecurityExceptionErrorCaption {
            get {
                return ResourceManager.GetString("SecurityExceptionErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The application encountered a security error while attempting to save a file..
        /// </summary>
        internal static string SecurityExceptionErrorMessage {
            get {
                return ResourceManager.GetString("SecurityExceptionErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Name.
        /// </summary>
        internal static string SourceName {
            get {
                return ResourceManager.GetString("SourceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stacktrace :.
        /// </summary>
        internal static string StackTrace {
            get {
                return ResourceManager.GetString("StackTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closing.
        /// </summary>
        internal static string StateType_Closing {
            get {
                return ResourceManager.GetString("StateType_Closing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string StateType_Ready {
            get {
                return ResourceManager.GetString("StateType_Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Running.
        /// </summary>
        internal static string StateType_Running {
            get {
                return ResourceManager.GetString("StateType_Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steps to Reinvoke :.
        /// </summary>
        internal static string StepsToReinvoke {
            get {
                return ResourceManager.GetString("StepsToReinvoke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System error.
        /// </summary>
        internal static string SystemError {
            get {
                return ResourceManager.GetString("SystemError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SystemError.
        /// </summary>
        internal static string SystemErrorSourceName {
            get {
                return ResourceManager.GetString("SystemErrorSourceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to load LANNOLOR.DHIfl.dll.
        /// </summary>
        internal static string UnableToLoad_DHIflAssembly {
            get {
                return ResourceManager.GetString("UnableToLoad_DHIflAssembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception Occurred while Processing Input..
        /// </summary>
        internal static string UserInput_Exception {
            get {
                return ResourceManager.GetString("UserInput_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to user input exception was generated.
        /// </summary>
        internal static string UserInputExceptionMessage {
            get {
                return ResourceManager.GetString("UserInputExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning Source.
        /// </summary>
        internal static string WarningSourceName {
            get {
                return ResourceManager.GetString("WarningSourceName", resourceCulture);
            }
        }
    }
    #endregion Generic Class

    #region SavedEventArgs Class

    /// <summary>
    /// EventArgs class for when object is "saved", to properly indicate that the object no longer has Changes that needs to be saved (since it has been)
    /// </summary>
    public class SavedEventArgs:EventArgs
    {
         /// <summary>
         /// The object that was saved is handed to handlers as passed in, and null is not rejected.
         /// </summary>
         private IEditable _editableObject;

        /// <summary>
        ///  Initializes a new instance of the <see cref="SavedEventArgs"/> class.
        /// </summary>
        /// <param name="editableObject">The editable object.</param>
        public SavedEventArgs(IEditable editableObject)
        {
            _editableObject = editableObject;
        }

        /// <summary>
        /// Gets the editable object.
        /// </summary>
        /// <value>The editable object.</value>
        public IEditable EditableObject
        {
            get { return _editableObject; }
        }
    }
    #endregion SavedEventArgs Class

    #region DSSInputErrorException Class
    /// <summary>
    /// Defines DSS-specific input error exception class, where message can be provided 
    /// in the constructor and the message can be returned by the <see cref="Message"/> property.
    /// This function is redefined here, so that DSSInputErrorException's constructor does not invoke
    /// another constructor with different number of arguments. In stead the Message is replaced
    /// </summary>
    public class DSSInputErrorException : ApplicationException
    {
        private string _customMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSInputErrorException"/> class.
        /// </summary>
        public DSSInputErrorException()
        {
            // The message is read in the current UI culture when the exception is constructed, not
            // when Message is read.
            _customMessage = Generic.UserInputExceptionMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSSInputErrorException"/> class with a specified error message.
        /// </summary>
        /// <param name="errormessage">Error message that explains the reason for the exception.</param>
        public DSSInputErrorException(string errormessage)
            : base(errormessage)
        {
            _customMessage = errormessage;
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <value></value>
        /// <returns>The error message that explains the reason for the exception, or an empty string("").</returns>
        public override string Message
        {
            // Message returns the stored text instead of the base message. Exception.ToString
            // shows this text, and a null argument makes Message return null.
            get { return _customMessage; }
        }
    }

    #endregion DSSInputErrorException Class

    #region ExecutionEventArgs Class
    /// <summary>
    /// EventArgs for Execution closed event
    /// </summary>
    public class ExecutionEventArgs : EventArgs
    {
        /// <summary>
        /// The success flag is fixed when the instance is created and cannot be changed later.
        /// </summary>
        bool _success;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ExecutionEventArgs"/> class with success or fail as parameters.
        /// </summary>
        /// <param name="suceess">if set to <c>true</c> [suceess].</param>
        public ExecutionEventArgs(bool suceess)
        {
            _success = suceess;
        }

        /// <summary>
        /// Gets a value indicating whether this forecast has been succesfully finished.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
        public bool Success
        {
            get { return _success; }
        }
    }
    #endregion ExecutionEventArgs Class

    #region EventArgs<T> Class
    /// <summary>
    /// Class that extends <see cref="EventArgs"/> and returns an Entity of type IEntity
    /// </summary>
    /// <typeparam name="T">Has to implement IEntity</typeparam>
    public class EventArgs<T> : EventArgs
        where T: IEntity
    {
        /// <summary>
        /// T must implement IEntity. The entity is passed through unchanged, and null is accepted.
        /// </summary>
        private T _entity;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public EventArgs(T entity)
        {
            _entity = entity;
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <value>The entity.</value>
        public T Entity
        {
            get { return _entity;}
        }
    }
    #endregion EventArgs<T> Class

}
