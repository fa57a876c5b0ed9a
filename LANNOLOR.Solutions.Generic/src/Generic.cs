/*
 * Gives the rest of the program a set of small shared types, plus a static bridge to the native
 * unit library eum.dll. DynamicTypeDescriptor builds property descriptors for an object by
 * reflection, replacing any BrowsableDynamicAttribute with the attribute it evaluates for that
 * particular instance. The localized description and category attributes read their text from the
 * first static non-public ResourceManager property of a given provider type. EUMWrapper's static
 * constructor reads every item type and its units from the DLL once into a static cache, and the
 * cache-based lookups read only that cache. The other wrapper methods call the DLL on every use
 * and turn the native ANSI string pointers it returns into managed strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Xml.Serialization;
using System.Windows;
using LANNOLOR.DHIfl;

namespace LANNOLOR.Solutions.Generic
{
    #region DSS Serializable Attribute
    /// <summary>
    /// Attribute class for customizing DSS Serializable data property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class DssAttributeAttribute : Attribute
    {
        /// <summary>
        /// Set to true by the parameterless and string constructors; only the bool constructor or
        /// the DssSerialize setter can make it false.
        /// </summary>
        private bool _serializable;
        /// <summary>
        /// Stays null unless the string constructor or the DssAttachedElement setter assigns it.
        /// </summary>
        private string _attachedElement;
        /// <summary>
        /// The constructor of 
        /// </summary>
        public DssAttributeAttribute()
        {
            _serializable = true;
        }
        /// <summary>
        /// The constructor of special element.
        /// </summary>
        /// <param name="attachedElement"></param>
        public DssAttributeAttribute(string attachedElement)
        {
            _serializable = true;
            // The string constructor also marks the property as serializable, so naming an
            // attached element never turns serialization off.
            _attachedElement = attachedElement;
        }    
        /// <summary>
        /// The constructor of specifying whether the element is to be serialized or not.
        /// </summary>
        /// <param name="serializable"></param>
        public DssAttributeAttribute(bool serializable)
        {
            // This constructor leaves the attached element null.
            _serializable = serializable;
        }     
        /// <summary>
        /// Specify whether the element is to be serialized or not.
        /// </summary>
        public bool DssSerialize
        {
            get { return _serializable; }
            set { _serializable = value; }
        }
        /// <summary>
        /// Specify the special element.
        /// </summary>
        public string DssAttachedElement
        {
            get { return _attachedElement; }
            set { _attachedElement = value; }
        }
    }
    #endregion

    #region ExportEntryEventArgs
    /// <summary>
    /// Export Entry Event Arguments
    /// </summary>
    public class ExportEntryEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed and handed back unchanged by ExportEntry.
        /// </summary>
        IExportEntry _exportEntry;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exportEntry">ExportEntry</param>
        public ExportEntryEventArgs(IExportEntry exportEntry)
        {
            _exportEntry = exportEntry;
        }

        /// <summary>
        /// Export entry
        /// </summary>
        public IExportEntry ExportEntry { get { return _exportEntry; } }
    }
    #endregion

    #region ExportEntryImportFailedEventArgs
    /// <summary>
    /// Export Entry Import Failed Event Arguments
    /// </summary>
    public class ExportEntryImportFailedEventArgs : ExportEntryEventArgs
    {
        string _failureReason;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exportEntry">Export Entry</param>
        /// <param name="failureReason">Failure Reason</param>
        public ExportEntryImportFailedEventArgs(IExportEntry exportEntry, string failureReason)
            : base(exportEntry)
        {
            // The entry goes to the base class; only the reason text is kept here.
            _failureReason = failureReason;
        }

        /// <summary>
        /// Failure Reason
        /// </summary>
        public string FailureReason { get { return _failureReason; } }
    }
    #endregion

    #region CancelShellExtensionEventArgs
    /// <summary>
    /// Cancel Shell Extension Event Arguments
    /// </summary>
    public class CancelShellExtensionEventArgs : CancelEventArgs
    {
        private IShellExtension _shellExtension;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shellExtension">Shell Extension</param>
        public CancelShellExtensionEventArgs(IShellExtension shellExtension)
        {
            // Cancel starts as false from CancelEventArgs, so a handler must set it to veto the
            // action on this extension.
            _shellExtension = shellExtension;
        }

        /// <summary>
        /// Shell extension
        /// </summary>
        public IShellExtension ShellExtension { get { return _shellExtension; } }
    }
    #endregion
    #region CancelModuleEventArgs
    /// <summary>
    /// Cancel Module Event Arguments
    /// </summary>
    public class CancelModuleEventArgs : CancelEventArgs
    {
        private IModule _module;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="module">Module</param>
        public CancelModuleEventArgs(IModule module)
        {
            // As with the shell extension arguments, handlers veto by setting Cancel to true.
            _module = module;
        }

        /// <summary>
        /// Module
        /// </summary>
        public IModule Module { get { return _module; } }
    }
    #endregion

    #region DynamicTypeDescriptor
    /// <summary>
    /// Dynamic type descriptor
    /// </summary>
    public class DynamicTypeDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DynamicTypeDescriptor()
            : base()
        {
        }

        /// <summary>
        /// Get properties
        /// </summary>
        /// <param name="component">Object for which to get properties</param>
        /// <param name="bindingFlagDeclaredOnly">Declared only</param>
        /// <returns>Property descriptors</returns>
        public static PropertyDescriptorCollection GetProperties
            (object component, bool bindingFlagDeclaredOnly)
        {
            PropertyInfo[] matchedProperties;

            // With DeclaredOnly, only properties declared on the component's runtime type itself
            // are listed, and inherited ones are dropped. Without it, inherited public instance
            // properties are included as well.
            if (bindingFlagDeclaredOnly)
            {
                // GetType gives the runtime type, not the static type, so a subclass instance
                // reports the subclass's properties. A null component throws
                // NullReferenceException here.
                matchedProperties = component.GetType().GetProperties
                    (BindingFlags.DeclaredOnly
                        | BindingFlags.Public
                        | BindingFlags.Instance);
            }
            else
            {
                matchedProperties = component.GetType().GetProperties
                    (BindingFlags.Public
                        | BindingFlags.Instance);
            }
            // Capacity matches the number of reflected properties, because exactly one descriptor
            // is made per property.
            ArrayList properties = new ArrayList(matchedProperties.Length);
            foreach (PropertyInfo p in matchedProperties)
            {
                // A fresh attribute list is built for each property, so what is substituted for
                // one property does not leak into the next.
                ArrayList attributes = new ArrayList();
                // Passing true also returns attributes inherited from overridden base members.
                foreach (Attribute attribute in p.GetCustomAttributes(true))
                {
                    if (attribute is BrowsableDynamicAttribute)
                    {
                        // The dynamic attribute is swapped for whatever Evaluate returns for this
                        // component, so the same property can be shown or hidden depending on the
                        // instance's state. The result must be an Attribute, or the ToArray cast
                        // below throws InvalidCastException.
                        attributes.Add(
                        ((BrowsableDynamicAttribute)attribute).Evaluate(component));
                    }
                    else
                    {
                        attributes.Add(attribute);
                    }
                }

                // The descriptor wraps the reflected property together with the substituted
                // attribute set, not the attributes declared on the property.
                properties.Add(new PropertyInfoDescriptor(
                    p, (Attribute[])attributes.ToArray(typeof(Attribute))));
            }

            // Descriptors keep the order that reflection returned the properties in.
            return new PropertyDescriptorCollection(
                (PropertyDescriptor[])properties.ToArray(
                typeof(PropertyDescriptor)));
        }
    }
    #endregion                

    /// <summary>
    /// Localized Description Attribute
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        string _resourceKey;
        Type _resourceManagerProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceKey"></param>
        /// <param name="resourceManagerProvider"></param>
        public LocalizedDescriptionAttribute(string resourceKey, Type resourceManagerProvider)
        {
            _resourceKey = resourceKey;
            _resourceManagerProvider = resourceManagerProvider;
        }

        /// <summary>
        /// Scans the provider type's static non-public properties for the first one whose type is
        /// exactly ResourceManager, and returns that manager's string for the key. Public
        /// properties and ResourceManager subclasses are not matched.
        /// </summary>
        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            foreach (System.Reflection.PropertyInfo staticProperty in resourceManagerProvider.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
            {
                if (staticProperty.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    ResourceManager manager =
                        (ResourceManager)staticProperty.GetValue(null, null);
                    // The first matching property wins; ResourceManager.GetString returns null
                    // when the key is not in the resources.
                    return manager.GetString(resourceKey);
                }
            }
            // With no ResourceManager property found, the key itself becomes the displayed text.
            return resourceKey;
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get
            {
                // The lookup runs on every read of Description; nothing is cached here. With no
                // provider or an empty key, the text held by the base class is used instead.
                if (_resourceManagerProvider != null && _resourceKey!=string.Empty)
                {
                    return LookupResource(_resourceManagerProvider, _resourceKey);
                }
                else
                {
                    // The constructor passes nothing to the base, so this is the base default
                    // unless a derived class sets DescriptionValue.
                    return DescriptionValue;
                }
            }
        }
    }

    /// <summary>
    /// Localized Category Attribute
    /// </summary>
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        string _resourceKey;
        Type _resourceManagerProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceKey"></param>
        /// <param name="resourceManagerProvider"></param>
        public LocalizedCategoryAttribute(string resourceKey, Type resourceManagerProvider)
        {
            _resourceKey = resourceKey;
            _resourceManagerProvider = resourceManagerProvider;
        }

        /// <summary>
        /// Same lookup as LocalizedDescriptionAttribute.LookupResource: first static non-public
        /// ResourceManager property, else the key itself.
        /// </summary>
        internal static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            foreach (System.Reflection.PropertyInfo staticProperty in resourceManagerProvider.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
            {
                if (staticProperty.PropertyType == typeof(System.Resources.ResourceManager))
                {
                    ResourceManager manager =
                        (ResourceManager)staticProperty.GetValue(null, null);
                    return manager.GetString(resourceKey);
                }
            }
            return resourceKey;
        }

        /// <summary>
        /// Category
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            // CategoryAttribute calls this to turn its stored category name into display text, so
            // a provider with a non-empty key fully overrides that name.
            if (_resourceManagerProvider != null && _resourceKey != string.Empty)
            {
                return LookupResource(_resourceManagerProvider, _resourceKey);
            }
            else
            {
                // Falls back to the base mapping of the category name the base class holds.
                return base.GetLocalizedString(value);
            }
        }
    }

    /// <summary>
    /// Query Element
    /// </summary>
    public class QueryElement : IQueryElement
    {
        string _name = string.Empty;
        object _value = null;
        /// <summary>
        /// A new element compares with Like, has an empty name and has a null value until assigned.
        /// </summary>
        QueryOperator _operator = QueryOperator.Like;

        /// <summary>
        /// Constructor
        /// </summary>
        public QueryElement() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Element name</param>
        /// <param name="value">Element value</param>
        /// <param name="searchOperator">Query operator</param>
        public QueryElement(string name, object value, QueryOperator searchOperator)
        {
            _name = name;
            _value = value;
            _operator = searchOperator;
        }

        /// <summary>
        /// Element name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Element value
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Query operator
        /// </summary>
        public QueryOperator Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }
    }

    /// <summary>
    ///  Wrapper class for accessing the eum methods
    /// </summary>
    public class EUMWrapper
    {
        /// <summary>
        /// internal item type class
        /// </summary>
        class ItemType
        {
            /// <summary>
            /// item key
            /// </summary>
            public int Key { get; set; }

            /// <summary>
            /// item descriptio
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// list of item units
            /// </summary>
            public IList<ItemUnit> ItemUnitList { get; set; }
        }

        /// <summary>
        /// internal item unit class
        /// </summary>
        class ItemUnit
        {
            /// <summary>
            /// Unit key
            /// </summary>
            public int Key { get; set; }


            /// <summary>
            /// Unit descriptio
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Unit abbreviation
            /// </summary>
            public string Abbreviation { get; set; }



        }
        #region Dll Variables

        /// <summary>
        /// Only a file name, so the platform's DLL search locates eum.dll when the first native
        /// call runs.
        /// </summary>
        private const string _eumPath = @"eum.dll";

        /// <summary>
        /// Item key to item type, including its units; filled once by the static constructor. Only
        /// the allowed-units, item-type list and unit-key-by-type lookups read it; the other
        /// methods query the DLL directly.
        /// </summary>
        private static IDictionary<int, ItemType> _dicItemType;

        #endregion Dll Variables

        #region Dll Imports

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumUnitGetDerivationFactor")]
        public static extern bool eumUnitGetDerivationFactor(int unitKey, int refUnitKey, out int  resultUnitKey, out int remainderUnitKey, out double factor);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumUnitGetIntegrationFactor")]
        public static extern bool eumUnitGetIntegrationFactor(int unitKey, int refUnitKey, out int resultUnitKey, out int remainderUnitKey, out double factor);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetItemTypeCount")]
        public static extern int eumGetItemTypeCount();
        
        /// <summary>
        /// The native call returns the description as a pointer to an ANSI string; the public
        /// eumGetItemTypeSeq turns it into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetItemTypeSeq")]
        private static extern bool _EumGetItemTypeSeq(int sequenceIndex, out int itemKey, out IntPtr itemDescription);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetItemUnitCount")]
        public static extern int eumGetItemUnitCount(int itemKey);
        
        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetItemUnitSeq")]
        private static extern bool _EumGetItemUnitSeq(int itemKey, int unitSequence, out int unitKey, out IntPtr lpUniDesc);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetUnitAbbreviation")]
        private static extern bool _EumGetUnitAbbreviation(int unitKey, out IntPtr lpUniAbbr);

        /// <summary>
        /// Despite the entry-point name, eumGetUnitDescription uses this to get a unit's
        /// description from its key.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetUnitKey")]
        private static extern bool _EumGetUnitKey(int unitKey, out IntPtr lpUniDesc);

        /// <summary>
        /// With no CharSet given, the description string is marshalled to the DLL as ANSI.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetUnitTag")]
        public static extern bool eumGetUnitTag(string unitDescription, out int unitKey);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetItemUnitTag")]
        public static extern bool eumGetItemUnitTag(int itemKey, string unitDescription, out int unitKey);

        /// <summary>
        /// Each call returns the unit after preUnitKey, so callers walk all units by feeding the
        /// returned key back in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumGetNextUnit")]
        private static extern bool _EumGetNextUnit(int preUnitKey, out int unitKey, out IntPtr lpUniDesc);

        [System.Runtime.InteropServices.DllImport(_eumPath, EntryPoint = "eumConvertUnit")]
        public static extern bool eumConvertUnit(int fromUnitKey, double fromValue, int toUnitKey, out double toValue);

        #endregion Dll Imports

        #region Constructor

        /// <summary>
        ///  static constructor
        /// </summary>
        static EUMWrapper()
        {
            // Runs once, before the first use of any static member. Any failure, including a
            // missing DLL or a duplicate item key, is replaced by an exception with the
            // UnableToLoad_DHIflAssembly message. The runtime then raises
            // TypeInitializationException on every later use of the class.
            try
            {
                // LANNOLORConfigFiles requires a reference to LANNOLOR.DHIfl.dll  
                LANNOLORConfigFiles.GetInstallationRoot();
                // The dictionary must exist before _EumGetItemTypes adds to it.
                _dicItemType = new Dictionary<int, ItemType>();
                _EumGetItemTypes();
            }
            catch
            {
                throw new Exception(Generic.UnableToLoad_DHIflAssembly);
            }
        }

        #endregion Constructor

        /// <summary>
        /// Reads item types by sequence number, skips any sequence the DLL fails to return, and
        /// reads each item's units. It then sorts the items by description and adds them to the
        /// cache.
        /// </summary>
        static void _EumGetItemTypes()
        {
            var itemTypeCount = eumGetItemTypeCount();
            var itemTypeList = new List<ItemType>();
            ItemType itemType = null;
            string itemDescription;
            int itemKey;
            // Sequence numbers run from 1 through the count, inclusive.
            for (int i = 1; i <= itemTypeCount; i++)
            {
                if (eumGetItemTypeSeq(i, out itemKey, out itemDescription))
                {
                    itemType = new ItemType();
                    itemType.Key = itemKey;
                    itemType.Description = itemDescription;
                    itemType.ItemUnitList = _EumGetItemUnits(itemKey);
                    itemTypeList.Add(itemType);
                }
            }
            // Sorting only affects the order in which items are added; Dictionary does not promise
            // any enumeration order.
            itemTypeList.Sort((x,y) => x.Description.CompareTo(y.Description));
            foreach (var item in itemTypeList)
            {
                // Add throws on a duplicate item key, which the static constructor turns into its
                // load failure.
                _dicItemType.Add(item.Key, item);
            }
           

        }

        /// <summary>
        /// Builds the unit list for one item, in the DLL's sequence order, from 1 through the unit
        /// count.
        /// </summary>
        static IList<ItemUnit> _EumGetItemUnits(int itemType)
        {
            var unitCount = eumGetItemUnitCount(itemType);
            IList<ItemUnit> itemUnitList = new List<ItemUnit>(unitCount);
            int unitKey;
            string unitDescription, unitAbbr;

            ItemUnit itemUnit = null;
            for (int i = 0; i < unitCount; i++)
            {
                // The loop index is zero-based, but the DLL sequence is one-based, hence i + 1.
                if (eumGetItemUnitSeq(itemType, i + 1, out unitKey, out unitDescription))
                {
                    itemUnit = new ItemUnit();
                    itemUnit.Key = unitKey;
                    itemUnit.Description = unitDescription;
                    // The result is ignored; on failure the abbreviation comes back as an empty
                    // string and is stored as such.
                    eumGetUnitAbbreviation(unitKey, out unitAbbr);
                    itemUnit.Abbreviation = unitAbbr;
                    
                    itemUnitList.Add(itemUnit);
                }
            }
            return itemUnitList;
        }

     

       

       
        
        #region Methods

        /// <summary>
        /// Create a Hashtable of items supported by the EUM
        /// </summary>
        /// <returns>Hashtable</returns>
        public static Hashtable CreateItemHashtable()
        {
            // Reads the DLL directly instead of the cache, and maps description to item key, the
            // reverse of the cache.
            var noOfItemTypes = eumGetItemTypeCount();
            var htItems = new Hashtable(noOfItemTypes);
            string itemDescription = string.Empty;
            int itemKey;
            for (int i = 1; i <= noOfItemTypes; i++)
            {
                itemDescription = string.Empty;
                // A failed sequence yields an empty description, which can then be stored under
                // the empty-string key.
                eumGetItemTypeSeq(i, out itemKey, out itemDescription);
                // For a repeated description only the first item key is kept.
                if (!htItems.Contains(itemDescription))
                {
                    htItems.Add(itemDescription, itemKey);
                }
            }

            return htItems;
        }

        /// <summary>
        /// Get items supported by the EUM
        /// </summary>
        /// <param name="seqNo">Sequence number (1, 2, ...)</param>
        /// <param name="itemKey">Item key</param>
        /// <param name="itemDescription">Item description</param>
        /// <returns>True if successful otherwise false</returns>
        public static bool eumGetItemTypeSeq(int seqNo, out int itemKey, out string itemDescription)
        {           
            IntPtr descrPtr;
            // On failure the description is set to empty and the item key is whatever the native
            // call wrote.
            if (!_EumGetItemTypeSeq(seqNo, out itemKey, out descrPtr))
            {
                itemDescription = string.Empty;
                return false;
            }
            else
            {
                // Copies the native ANSI text into a managed string; a zero pointer gives null.
                itemDescription = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(descrPtr);
                return true;
            }            
        }

        /// <summary>
        /// Get item key
        /// </summary>
        /// <param name="itemDescription">Item description</param>
        /// <param name="itemKey">Item key</param>
        /// <returns>True if successful otherwise false</returns>
        public static bool GetItemTypeTag(string itemDescription, out int itemKey)
        {
            var found = false;
            itemKey = 0;
            // The count is fetched from the DLL again on every iteration, and each step makes a
            // native call.
            for (var i = 1; i <= eumGetItemTypeCount(); i++)
            {
                var description = string.Empty;
                var key = 0;
                eumGetItemTypeSeq(i, out key, out description);
                // Case-sensitive, exact comparison; the first matching sequence wins, and on no
                // match the key stays 0 and false is returned.
                if (description == itemDescription)
                {
                    itemKey = key;
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Get unit key
        /// </summary>
        /// <param name="unitDescription">Unit description or unit abbreviation (plural)</param>
        /// <param name="unitKey">Unit key</param>
        /// <returns></returns>
        public static bool GetUnitTag(string unitDescription, out int unitKey)
        {
            // Walks every unit known to the DLL, starting from key 0, and checks each unit's
            // description first, then its abbreviation. The match is exact and case-sensitive. The
            // unit key is 0 when nothing matches.
            var found = false;
            unitKey = 0;
            var iUnitKey = unitKey;
            int nextUnitKey;
            string unitDesc;
            // The loop ends when the DLL reports there is no next unit.
            while (eumGetNextUnit(iUnitKey, out nextUnitKey, out unitDesc))
            {
                if (unitDescription == unitDesc)
                {
                    found = true;
                    unitKey = nextUnitKey;
                    break;
                }
                else 
                {
                    // Reuses unitDesc for the abbreviation; a failed lookup gives an empty string,
                    // so an empty search text can match here.
                    eumGetUnitAbbreviation(nextUnitKey, out unitDesc);
                    if (unitDescription == unitDesc)
                    {
                        found = true;
                        unitKey = nextUnitKey;
                        break;
                    }
                }
                // Advancing the key moves the walk on; without it the same unit would be returned
                // forever.
                iUnitKey = nextUnitKey;
            }

            return found;
        }

        /// <summary>
        /// Get an array of allowed units for the give item type
        /// </summary>
        /// <param name="iEumItemType">EUM item type, e.g. EumQuantity</param>
        /// <returns>Unit key array, or an empty array if failed</returns>
        public static int[] GetItemAllowedUnits(int iEumItemType)
        {
            int[] itemUnitKeys;
            try
            {
                // An unknown item type raises KeyNotFoundException, which the catch turns into an
                // empty array. Keys come in the DLL's unit sequence order.
                itemUnitKeys = _dicItemType[iEumItemType].ItemUnitList.Select(unit => unit.Key).ToArray();
            }
            catch
            {
                itemUnitKeys = new int[0];
            }

            return itemUnitKeys;
        }

        /// <summary>
        /// Get the abbreviations of the allowed units for the given item type
        /// </summary>
        public static string[] GetItemAllowedAbbrUnits(int iEumItemType)
        {
            string[] itemUnitAbbreviations;
            try
            {
                // Unlike GetItemAllowedUnits, an unknown item type gives null here, not an empty
                // array.
                itemUnitAbbreviations = _dicItemType[iEumItemType].ItemUnitList.Select(unit => unit.Abbreviation).ToArray();
            }
            catch
            {
                itemUnitAbbreviations = null;
            }
            return itemUnitAbbreviations;
        }

        /// <summary>
        /// Get all itemtypes
        /// </summary>
        /// <returns></returns>
        public static IDictionary<int, string> GetItemTypes()
        {
            // Returns a new dictionary on each call, so callers can change it without touching the
            // cache.
            return _dicItemType.ToDictionary(item => item.Key, item => item.Value.Description);
        }

        /// <summary>
        /// Get unit key given its description and item type
        /// </summary>
        /// <param name="itemType"></param>
        /// <param name="unitDes"></param>
        /// <param name="unitKey"></param>
        /// <returns></returns>
        public static bool GetUnitKeyByType(int itemType, string unitDes, out int unitKey)
        {
            // Stays -1 whenever false is returned.
            unitKey = -1;
            try
            {
                // The first unit, in sequence order, whose description or abbreviation equals
                // unitDes wins. An unknown item type, no matching unit or a null unitDes throws,
                // and the catch turns any of these into false.
                var itemUnit = _dicItemType[itemType].ItemUnitList.First(item => (unitDes.Equals(item.Description) || unitDes.Equals(item.Abbreviation)));
                if (itemUnit != null)
                {
                    unitKey = itemUnit.Key;
                }
            }
            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Get unit key and description for given index (1, 2, ...) for the given item key
        /// </summary>
        /// <param name="itemKey">Item key</param>
        /// <param name="unitSequence">Unit sequence (1, 2, ...)</param>
        /// <param name="unitKey">Unit key</param>
        /// <param name="unitDescription">Unit description</param>
        /// <returns>True if successful, otherwise false</returns>
        public static bool eumGetItemUnitSeq(int itemKey, int unitSequence, out int unitKey, out string unitDescription)
        {        
            IntPtr descrPtr;
            // Follows the same pattern as eumGetItemTypeSeq: empty description and false on
            // failure, otherwise the marshalled text.
            if (!_EumGetItemUnitSeq(itemKey, unitSequence, out unitKey, out descrPtr))
            {
                unitDescription = string.Empty;
                return false;
            }
            else
            {
                unitDescription = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(descrPtr);
                return true;
            }
        }

        /// <summary>
        /// Get unit abbreviation for given unit key
        /// </summary>
        /// <param name="unitKey">Unit key</param>
        /// <param name="unitAbbreviation">Unit abbreviation</param>
        /// <returns>True if successful false otherwise</returns>
        public static bool eumGetUnitAbbreviation(int unitKey, out string unitAbbreviation)
        {           
            IntPtr abbrPtr;
            // A failure gives an empty abbreviation rather than null, which _EumGetItemUnits
            // stores as is.
            if (!_EumGetUnitAbbreviation(unitKey, out abbrPtr))
            {
                unitAbbreviation = string.Empty;
                return false;
            }
            else
            {
                unitAbbreviation = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(abbrPtr);
                return true;
            }
        }

        /// <summary>
        /// Get unit description for given unit key
        /// </summary>
        /// <param name="unitKey">Unit key</param>
        /// <param name="unitDescription">Unit description</param>
        /// <returns>True if successful, false otherwise</returns>
        public static bool eumGetUnitDescription(int unitKey, out string unitDescription)
        {
            IntPtr descrPtr;
            // Looks up the description for a known key through the eumGetUnitKey entry point.
            if (!_EumGetUnitKey(unitKey, out descrPtr))
            {
                unitDescription = string.Empty;
                return false;
            }
            else
            {
                unitDescription = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(descrPtr);
                return true;
            }
        }

        /// <summary>
        /// Get next unit key and description
        /// </summary>
        /// <param name="preUnitKey">Pre unit key</param>
        /// <param name="unitKey">NextUnitKey</param>
        /// <param name="unitDescription">Next unit description</param>
        /// <returns>True if successful, false otherwise</returns>
        public static bool eumGetNextUnit(int preUnitKey, out int unitKey, out string unitDescription)
        {
            IntPtr descrPtr;
            // GetUnitTag calls this repeatedly, passing each returned key back as preUnitKey.
            if (!_EumGetNextUnit(preUnitKey, out unitKey, out descrPtr))
            {
                unitDescription = string.Empty;
                return false;
            }
            else
            {
                unitDescription = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(descrPtr);
                return true;
            }
        }
        #endregion Methods
    }
}
