using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Diagnostics;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Get DSS setting
    /// The new DSS has supportted to get setting from application specific config file, which means <product>.config
    /// So DSS setting reading need to support <product>.config under specific module name
    /// </summary>
    public static class DSSAppSetting
    {
        #region Static members

        private static Dictionary<string, System.Configuration.Configuration> _managerConfiguration
            = new Dictionary<string, System.Configuration.Configuration>();

        private static string _coreConfig = "LANNOLOR.Solutions.Core";

        public static string CoreConfig
        {
            get { return _coreConfig; }
        }

        /// <summary>
        /// Load application config file, then build the configuration object
        /// </summary>
        /// <param name="product">the xxx for <xxx>.config, normaly it should be the same as assembly name</param>
        private static void _LoadConfigFile(string product)
        {
            if (!_managerConfiguration.ContainsKey(product))
            {
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                configFileMap.ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, product + ".Config");
                if (File.Exists(configFileMap.ExeConfigFilename))
                {
                    //Load configuration file from it locked location
                    System.Configuration.Configuration configTemp = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                    _managerConfiguration[product] = configTemp;
                }
                
            }
        }

        /// <summary>
        /// get DSS application specific value for Key-Value pair
        /// </summary>
        /// <param name="product">the xxx for <xxx>.config, normaly it should be the same as assembly name</param>
        /// <param name="key">the key for key value pair</param>
        /// <returns>the value from appconfig file</returns>
        private static string _GetKeyValuePairValue(string product, string key)
        {
            string FinalValue = _ReadValue(product, key);
            if (!string.IsNullOrEmpty(ApplicationExtension) && string.Equals(product, _coreConfig, StringComparison.OrdinalIgnoreCase))
            {
                FinalValue = _ReadValue(ApplicationExtension, key) ?? FinalValue;
            }

            return FinalValue;
        }

        private static string _ReadValue(string product, string key)
        {
            string FinalValue = null;
            DssEntlib.Initialize(false);
            try
            {
                //if not load, load it
                if (!_managerConfiguration.ContainsKey(product))
                {
                    _LoadConfigFile(product);
                }

                if (_managerConfiguration.ContainsKey(product))
                {
                    System.Configuration.Configuration configTemp = _managerConfiguration[product];
                    if (configTemp != null && configTemp.AppSettings.Settings.AllKeys.Contains(key))
                    {
                        //Get the key
                        KeyValueConfigurationElement item = configTemp.AppSettings.Settings[key];
                        if (item != null)
                        {
                            FinalValue = item.Value;
                        }
                        DssEntlib.LogWrite(string.Format("Loading Product {0} settings. Loading Key = {1}  --  Value = {2} is successful.", product, key, FinalValue));
                    }
                    else
                    {
                        DssEntlib.LogWrite(string.Format("Can't find Product {0} settings or Key = {1}.", product, key));
                    }
                }

            }
            catch (Exception ex)
            {
                DssEntlib.LogWrite(string.Format("Loading Product {0} settings. Loading Key = {1} is failed.", product, key));
                bool isRethrow = DssEntlib.HandleException(ex);
                if (isRethrow)
                {
                    throw;
                }
            }
            return FinalValue;
        }

        /// <summary>
        /// Get application specific setting group
        /// </summary>
        /// <param name="product">the xxx for <xxx>.config, normaly it should be the same as assembly name</param>
        /// <param name="key">the key for cnofig group</param>
        /// <returns>A ConfigurationSection object contains all specified settings</returns>
        private static ConfigurationSection _GetGroup(string product, string key)
        {
            ConfigurationSection section = null;
            _LoadConfigFile(product);
            if (_managerConfiguration.ContainsKey(product))
            {
                System.Configuration.Configuration configTemp = _managerConfiguration[product];
                if (configTemp != null)
                {
                    section = configTemp.GetSection(key);
                }
            }

            return section;
        }

        private static string _GetCustomerConfig()
        {
            string filePath = "LANNOLOR.Solutions.EventManager.Business.dll.config";
            var configTemp = _managerConfiguration[filePath];
            foreach (ConfigurationSectionGroup item in configTemp.SectionGroups)
            {
                Debug.WriteLine("Group:" + item.SectionGroupName + "\t" + item.Type);
            }

            foreach (ConfigurationSection item in configTemp.Sections)
            {
                Debug.WriteLine("Group:" + item.SectionInformation.SectionName);
            }

            return null;
        }

        /// <summary>
        /// Get application specific setting section object
        /// </summary>
        /// <param name="product">the xxx for <xxx>.config, normaly it should be the same as assembly name</param>
        /// <param name="groupName">Group name in the config file, if no, set to null</param>
        /// <param name="sectionName">the key for config section, if has groupName, it is under group </param>
        /// <param name="settingName">setting name in a section, if no, set to null</param>
        /// <returns>An object contains all specified settings</returns>
        private static object _GetSectionObject(string product, string groupName, string sectionName, string settingName)
        {
            object obj = null;
            _LoadConfigFile(product);
            if (_managerConfiguration.ContainsKey(product))
            {
                System.Configuration.Configuration configTemp = _managerConfiguration[product];
                if (configTemp != null)
                {
                    ConfigurationSectionGroup sectionGroup;
                    ConfigurationSection section;
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        sectionGroup = configTemp.GetSectionGroup(groupName);
                        if (sectionGroup != null)
                        {
                            section = sectionGroup.Sections[sectionName];
                            ClientSettingsSection clientSection = section as ClientSettingsSection;
                            if (clientSection != null)
                            {
                                SettingElement element = clientSection.Settings.Get(settingName);
                                if (element != null)
                                {
                                    ///only supports internal string xml for now
                                    obj = element.Value.ValueXml.InnerXml;
                                }
                            }
                        }
                    }
                    else
                    {
                        section = configTemp.GetSection(sectionName);
                    }
                }
            }

            return obj;
        }

        #endregion

        public static string ApplicationExtension
        {
            get { return DSSCommandLine.GetArgumentAppValue(); }
        }

        /// <summary>
        /// Read a string value from configuration file
        /// </summary>
        /// <param name="product">the product name, normally is namespace</param>
        /// <param name="key">The key for value</param>
        /// <param name="defaultValue">the default value, if the returned value is null or empty</param>
        /// <returns>The string value</returns>
        public static string GetStringValue(string product, string key, string defaultValue)
        {
            string finalValue = _GetKeyValuePairValue(product, key);
            return (finalValue ?? defaultValue);
        }

        /// <summary>
        /// Read a integer value from configuration file
        /// </summary>
        /// <param name="product">the product name, normally is namespace</param>
        /// <param name="key">The key for value</param>
        /// <param name="defaultValue">the default value, if the returned value is null or empty</param>
        /// <returns>The integer value</returns>
        public static int GetIntValue(string product, string key, int defaultValue)
        {
            int value = defaultValue;
            try
            {
                string ValueString = _GetKeyValuePairValue(product, key);
                if (ValueString != null && !int.TryParse(ValueString, out value))
                {
                    value = defaultValue;
                }
            }
            catch (Exception ex)
            {
                bool isRethrow = DssEntlib.HandleGlobalLayerException(ex);
                if (isRethrow)
                {
                    throw;
                }
            }

            return value;
        }

        /// <summary>
        /// Read a boolean value from a configuration file
        /// </summary>
        /// <param name="product"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static bool GetBoolValue(string product, string key, bool defaultValue)
        {
            bool value = defaultValue;
            try
            {
                string valueString = _GetKeyValuePairValue(product, key);
                if (valueString != null && !bool.TryParse(valueString, out value))
                {
                    value = defaultValue;
                }
            }
            catch (Exception ex)
            {
                bool isRethrow = DssEntlib.HandleGlobalLayerException(ex);
                if (isRethrow)
                {
                    throw;
                }
            }
            return value;
        }

        /// <summary>
        /// Get a Font object from configuration file
        /// </summary>
        /// <param name="product"></param>
        /// <param name="key"></param>
        /// <param name="defaultFont"></param>
        /// <returns></returns>
        public static Font GetFontValue(string product, string key, string defaultFont)
        {

            Font font = null;
            try
            {
                FontConverter converter = new FontConverter();
                font = (Font)converter.ConvertFromString(defaultFont);
                string valueString = _GetKeyValuePairValue(product, key);
                if (valueString != null)
                {
                    font = (Font)converter.ConvertFromString(valueString);
                }
            }
            catch (Exception ex)
            {
                bool isRethrow = DssEntlib.HandleGlobalLayerException(ex);
                if (isRethrow)
                {
                    throw;
                }
            }
            return font;
        }

        public static Color GetColorValue(string product, string key, string defaultColor)
        {
            Color color = Color.Empty;
            try
            {
                ColorConverter converter = new ColorConverter();
                color = (Color)converter.ConvertFromString(defaultColor);
                string valueString = _GetKeyValuePairValue(product, key);
                if (valueString != null)
                {
                    color = (Color)converter.ConvertFromString(valueString);
                }
            }
            catch (Exception ex)
            {
                bool isRethrow = DssEntlib.HandleGlobalLayerException(ex);
                if (isRethrow)
                {
                    throw;
                }
            }
            return color;
        }
    }    
}
