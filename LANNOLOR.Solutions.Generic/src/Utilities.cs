namespace LANNOLOR.Solutions.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.IO;
    using System.Security.Cryptography;
    using Microsoft.Win32;

    /// <summary>
    /// Represent the class which contains several utilities for DSS. 
    /// This class holds several string constants and utility functions 
    /// that are used across the project.
    /// </summary>
    public static class Utilities
    {
        #region Constants

        private static string _colon = ":";
        private static string _semiColon = ";";
        private static string _hash = "#";
        private static string _percentage = "%";
        private static string _searchAll = "*";
        private static string _singleSpace = " ";
        private static string _lt = "<";
        private static string _le = "<=";
        private static string _eq = "=";
        private static string _ge = ">=";
        private static string _gt = ">";
        private static string _queryBuilder = "QueryBuilder";
        private static string _dateTimeUptoMilliSecond = "yyyy-MM-dd HH:mm:ss.fff";
        private static string _dateTimeUptoSecond = "yyyy-MM-dd HH:mm:ss";
        private static string _doubleSlash = "//";
        private static string _doubleBackSlash = "\\";
        private static string _singleSlash = "/";
        private static string _neq = "<>";
        private static string _between = "BETWEEN";
        private static string _in = "IN";
        private static string _like = "Like";
        private static string _npgSQLExceptionSource = "NpgSQL";


        #endregion



        #region Public Properties
        /// <summary>
        /// Gets the npg SQL exception source.
        /// </summary>
        /// <value>
        /// The npg SQL exception source.
        /// </value>
        public static string NpgSQLExceptionSource
        {
            get
            {
                return _npgSQLExceptionSource;
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Returns the corresponding Boolean Value for the given integer Value.
        /// If The input is '0' it returns 'false' else returns 'true'.
        /// </summary>
        /// <param name="i">The input integer value.</param>
        /// <returns>Boolean Value corresponding to the input integer value.</returns>
        public static bool IntToBool(int i)
        {
            if (i == 0)
            { return false; }
            else
            { return true; }            
        }

        /// <summary>
        /// Returns the corresponding integer Value for the given Boolean Value.
        /// If The input Value is 'false' it returns '0' else returns '1'.
        /// </summary>
        /// <param name="b">The input Boolean value.</param>
        /// <returns>Integer Value corresponding to the input Boolean value.</returns>
        public static int BoolToInt(bool b)
        {
            if (b == false)
            { return 0; }
            else
            { return 1;}
        }

        /// <summary>
        /// Gets all the keys from the dictionary for the particular value specified.
        /// </summary>
        /// <param name="dictionary">Source dictionary.</param>
        /// <param name="value">The value for which the keys to be retrieved.</param>
        /// <returns>Collection of keys for the corresponding values specified.</returns>
        public static Collection<string> GetKeysFromValue(Dictionary<string, string> dictionary, string value)
        {
            if (dictionary == null || value == string.Empty)
            {
                return null;
            }
            else
            {
                Collection<string> keyCollection = new Collection<string>();
                foreach (KeyValuePair<string, string> kvp in dictionary)
                {
                    if (kvp.Value == value)
                    {
                        keyCollection.Add(kvp.Key);
                    }
                }
                return keyCollection;
            }
        }

        /// <summary>
        /// Gets all the values from the dictionary corresponding to particular key specified.
        /// </summary>
        /// <param name="dictionary">The source dictionary.</param>
        /// <param name="key">The key for which the values to be retrieved.</param>
        /// <returns>Collection of values for the corresponding keys specified.</returns>
        public static Collection<string> GetValuesFromKey(Dictionary<string, string> dictionary, string key)
        {
            if (dictionary == null || key == string.Empty)
            {
                return null;
            }
            else
            {
                Collection<string> valueCollection = new Collection<string>();
                foreach (KeyValuePair<string, string> kvp in dictionary)
                {
                    if (kvp.Key == key)
                    {
                        valueCollection.Add(kvp.Value);
                    }
                }
                return valueCollection;
            }
        }

        /// <summary>
        /// Gets the unique values from the dictionary.
        /// </summary>
        /// <param name="dictionary">The source dictionary.</param>
        /// <returns>List of unique values from the dictionary.</returns>
        public static List<string> GetUniqueValuesFromDictionary(Dictionary<string, string> dictionary)
        {
            List<string> uniqueValueList = new List<string>();
            foreach (KeyValuePair<string, string> kvp in dictionary)
            {
                if (!uniqueValueList.Contains(kvp.Value))
                {
                    uniqueValueList.Add(kvp.Value);
                }
            }
            return uniqueValueList;
        }

        /// <summary>
        /// Gets a value indicating whether [is valid GUID value].
        /// </summary>
        /// <param name="s">The string which to be validated.</param>
        /// <param name="value">The unique identifier.</param>
        /// <returns></returns>
        public static bool IsValidGuidValue(string s, out Guid value)
        {
            try
            {
                value = new Guid(s);
                if (value == Guid.Empty)
                {
                    return false;
                }
                return true;
            }
            catch (FormatException)
            {
                value = Guid.Empty;
                return false;
            }
        }

        [Obsolete("This method may not be working fine. Use IsValidAlphaNumeric instead.")]
        public static bool IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaNumericPattern = new Regex("[^a-zA-Z0-9_]");
            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }


        public static bool IsValidAlphaNumeric(string inputStr)
        {
            if (string.IsNullOrEmpty(inputStr))
                return false;

            for (int i = 0; i < inputStr.Length; i++)
            {
                if (char.IsLetter(inputStr[i]) || char.IsNumber(inputStr[i]) || inputStr[i]==('_'))
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets a data table from the given dictionary collection.
        /// </summary>
        /// <param name="dictionary">The dictionary from which the datatable to be constructed.</param>
        /// <returns>Constructed data table.</returns>
        public static DataTable GetDataTableFromDictionary(Dictionary<string, string> dictionary)
        {
            if (dictionary == null)
            {
                return null;
            }
            else
            {
                DataTable dataTable = new DataTable();
                DataColumn keyColumn = new DataColumn();
                dataTable.Columns.Add(keyColumn);

                DataColumn valueColumn = new DataColumn();
                dataTable.Columns.Add(valueColumn);
                DataRow dr;
                foreach (KeyValuePair<string, string> kvp in dictionary)
                {
                    dr = dataTable.NewRow();
                    dr[0] = kvp.Key;
                    dr[1] = kvp.Value;
                    dataTable.Rows.Add(dr);
                }
                return dataTable;
            }
        }

        /// <summary>
        /// Gets the data table column values.
        /// </summary>
        /// <param name="dataTable">The data table from which the column values to be retrieved.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <returns>The list of column values.</returns>
        public static List<string> GetDataTableColumnValues(DataTable dataTable, string columnName)
        {
            if (dataTable == null || columnName == string.Empty)
            {
                return null;
            }
            else
            {
                List<string> columnValues = new List<string>();
                foreach (DataRow dr in dataTable.Rows)
                {
                    columnValues.Add(dr[columnName].ToString());
                }
                return columnValues;
            }
        }

        /// <summary>
        /// Gets the numeric data table column values.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <returns></returns>
        public static List<double> GetDataTableNumericColumnValues(DataTable dataTable, string columnName)
        {
            if (dataTable == null || columnName == string.Empty)
            {
                return null;
            }
            else
            {
                List<double> columnValues = new List<double>();
                foreach (DataRow dr in dataTable.Rows)
                {
                    if (dr[columnName].ToString() == null || dr[columnName].ToString() == string.Empty)
                    {
                        columnValues.Add(Convert.ToDouble("0.0"));
                    }
                    else
                    {
                        columnValues.Add(Convert.ToDouble(dr[columnName]));
                    }
                    
                }
                return columnValues;
            }
        }
        #endregion
        #region Public Strings Used

        /// <summary>
        /// Gets the colon.
        /// </summary>
        /// <value>
        /// The colon.
        /// </value>
        public static string Colon
        {
            get
            {
                return _colon;
            }
        }

        /// <summary>
        /// Gets the semi colon.
        /// </summary>
        /// <value>
        /// The semi colon.
        /// </value>
        public static string SemiColon
        {
            get
            {
                return _semiColon;
            }
        }

        /// <summary>
        /// Gets the Hash.
        /// </summary>
        /// <value>
        /// The hash.
        /// </value>
        public static string Hash
        {
            get
            {
                return _hash;
            }
        }

        /// <summary>
        /// Gets the Percentage.
        /// </summary>
        /// <value>
        /// The percentage.
        /// </value>
        public static string Percentage
        {
            get
            {
                return _percentage;
            }
        }

        /// <summary>
        /// Gets the SearchAll.
        /// </summary>
        /// <value>
        /// The search all.
        /// </value>
        public static string SearchAll
        {
            get
            {
                return _searchAll;
            }
        }

        /// <summary>
        /// Gets the SingleSpace.
        /// </summary>
        /// <value>
        /// The single space.
        /// </value>
        public static string SingleSpace
        {
            get
            {
                return _singleSpace;
            }
        }

        /// <summary>
        /// Gets the Less than.
        /// </summary>
        /// <value>
        /// The lt.
        /// </value>
        public static string Lt
        {
            get
            {
                return _lt;
            }
        }

        /// <summary>
        /// Gets the Less than or Equal to.
        /// </summary>
        /// <value>
        /// The le.
        /// </value>
        public static string Le
        {
            get
            {
                return _le;
            }
        }

        /// <summary>
        /// Gets the Equal to.
        /// </summary>
        /// <value>
        /// The eq.
        /// </value>
        public static string Eq
        {
            get
            {
                return _eq;
            }
        }

        /// <summary>
        /// Gets the Greater than or Equal to.
        /// </summary>
        /// <value>
        /// The ge.
        /// </value>
        public static string Ge
        {
            get
            {
                return _ge;
            }
        }

        /// <summary>
        /// Gets the Greater than.
        /// </summary>
        /// <value>
        /// The gt.
        /// </value>
        public static string Gt
        {
            get
            {
                return _gt;
            }
        }

        /// <summary>
        /// Gets the <>.
        /// </summary>
        /// <value>
        /// The neq.
        /// </value>
        public static string Neq
        {
            get
            {
                return _neq;
            }
        }

        /// <summary>
        /// Gets the BETWEEN.
        /// </summary>
        /// <value>
        /// The between.
        /// </value>
        public static string Between
        {
            get
            {
                return _between;
            }
        }

        /// <summary>
        /// Gets the IN.
        /// </summary>
        /// <value>
        /// The in.
        /// </value>
        public static string In
        {
            get
            {
                return _in;
            }
        }

        /// <summary>
        /// Gets the Like.
        /// </summary>
        /// <value>
        /// The like.
        /// </value>
        public static string Like
        {
            get
            {
                return _like;
            }
        }

        /// <summary>
        /// Gets the QueryBuider.
        /// </summary>
        /// <value>
        /// The query buider.
        /// </value>
        public static string QueryBuider
        {
            get
            {
                return _queryBuilder;
            }
        }

        /// <summary>
        /// Gets the date time up to milliseond.
        /// </summary>
        /// <value>
        /// The date time uptomilliseond.
        /// </value>
        public static string DateTimeUptoMilliSecond
        {
            get
            {
                return _dateTimeUptoMilliSecond;
            }
        }

        /// <summary>
        /// Gets the date time up to second.
        /// </summary>
        /// <value>
        /// The date time uptosecond.
        /// </value>
        public static string DateTimeUptoSecond
        {
            get
            {
                return _dateTimeUptoSecond;
            }
        }

        /// <summary>
        /// Gets the double slash.
        /// </summary>
        /// <value>
        /// The double slash.
        /// </value>
        public static string DoubleSlash
        {
            get
            {
                return _doubleSlash;
            }
        }

        /// <summary>
        /// Gets the double back slash.
        /// </summary>
        /// <value>
        /// The double back slash.
        /// </value>
        public static string DoubleBackSlash
        {
            get
            {
                return _doubleBackSlash;
            }
        }

        /// <summary>
        /// Gets the single slash.
        /// </summary>
        /// <value>
        /// The single slash.
        /// </value>
        public static string SingleSlash
        {
            get
            {
                return _singleSlash;
            }
        } 
        #endregion
        #region Public functions - Parse, Validate Search String

        /// <summary>
        /// Parses the search string.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <returns></returns>
        public static string ParseSearchString(string inputString)
        {
            string strReturn = inputString;

            if (strReturn.Length == 1)
            {
                if (strReturn == SearchAll)
                {
                    strReturn = Percentage;
                }
                else if (strReturn == "?")
                {
                    strReturn = "_";
                }
                else if (strReturn == Percentage)
                {
                    strReturn = "\\" + Percentage;
                }
                else if (strReturn == "_")
                {
                    strReturn = "\\_";
                }
                else if (strReturn == "\\")
                {
                    strReturn = "\\\\";
                }
            }
            else
            {
                #region Check for Percentage
                if (strReturn.Contains("%"))
                {
                    string parsedStr = string.Empty;
                    string[] splitStr = strReturn.Split("%".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0 && i < splitStr.Length - 1)
                                {
                                    parsedStr += splitStr[i] + @"%";
                                }
                                else
                                {
                                    parsedStr += splitStr[i] + Utilities.DoubleBackSlash + Utilities.Percentage;
                                }
                            }
                            else
                            {
                                parsedStr += splitStr[i] + Utilities.DoubleBackSlash + Utilities.Percentage;
                            }

                            #endregion
                        }
                        else
                        {
                            parsedStr += splitStr[i] + Utilities.DoubleBackSlash + Utilities.Percentage;
                        }
                    }

                    strReturn = parsedStr.Substring(0, parsedStr.Length - 2);
                }
                #endregion
                #region Check for Underscore
                if (strReturn.Contains("_"))
                {
                    string parsedStr = string.Empty;
                    string[] splitStr = strReturn.Split("_".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0 && i < splitStr.Length - 1)
                                {
                                    parsedStr += splitStr[i] + @"_";
                                }
                                else
                                {
                                    parsedStr += splitStr[i] + @"\_";
                                }
                            }
                            else
                            {
                                parsedStr += splitStr[i] + @"\_";
                            }

                            #endregion
                        }
                        else
                        {
                            parsedStr += splitStr[i] + @"\_";
                        }
                    }
                    strReturn = parsedStr.Substring(0, parsedStr.Length - 2);
                }
                #endregion
                #region Check for Star
                if (strReturn.Contains("*"))
                {
                    string parsedStr = string.Empty;
                    string[] splitStr = strReturn.Split("*".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0 && i < splitStr.Length - 1)
                                {
                                    parsedStr += splitStr[i].Remove((splitStr[i].Length) - 1) + @"*";
                                }
                                else
                                {
                                    parsedStr += splitStr[i] + @"%";
                                }
                            }
                            else
                            {
                                parsedStr += splitStr[i] + @"%";
                            }

                            #endregion
                        }
                        else
                        {
                            parsedStr += splitStr[i] + @"%";
                        }
                    }

                    strReturn = parsedStr.Substring(0, parsedStr.Length - 1);
                } 
                #endregion
                #region Check for ?
                if (strReturn.Contains("?"))
                {
                    string parsedStr = string.Empty;
                    string[] splitStr = strReturn.Split("?".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes
                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0 && i < splitStr.Length - 1)
                                {
                                    parsedStr += splitStr[i].Remove((splitStr[i].Length) - 1) + @"?";
                                }
                                else
                                {
                                    parsedStr += splitStr[i] + @"_";
                                }
                            }
                            else
                            {
                                parsedStr += splitStr[i] + @"_";
                            }
                            #endregion
                        }
                        else
                        {
                            parsedStr += splitStr[i] + @"_";
                        }
                    }
                    strReturn = parsedStr.Substring(0, parsedStr.Length - 1);
                } 
                #endregion
            }
            return strReturn;
        }

        /// <summary>
        /// Contains the wild card.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <returns></returns>
        public static bool ContainsWildCard(string inputString)
        {
            string strReturn = inputString;
            bool containsWildCard = false;

            if (strReturn.Length == 1)
            {
                if (strReturn == SearchAll)
                {
                    containsWildCard = true;
                }
                else if (strReturn == "?")
                {
                    containsWildCard = true;
                }
                else if (strReturn == Percentage)
                {
                    containsWildCard = false;
                }
                else if (strReturn == "_")
                {
                    containsWildCard = false;
                }
            }
            else
            {
                #region Check for Percentage
                if (strReturn.Contains("%"))
                {
                    string[] splitStr = strReturn.Split("%".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0)
                                {
                                    containsWildCard = true;
                                }
                                else
                                {
                                    containsWildCard = false;
                                }
                            }
                            else
                            {
                                containsWildCard = false;
                            }

                            #endregion
                        }
                        else
                        {
                            containsWildCard = false;
                        }
                    }
                }
                #endregion
                #region Check for Underscore
                if (strReturn.Contains("_"))
                {
                    string[] splitStr = strReturn.Split("_".ToCharArray());

                    for (int i = 0; i < splitStr.Length; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0)
                                {
                                    containsWildCard = true;
                                }
                                else
                                {
                                    containsWildCard = false;
                                }
                            }
                            else
                            {
                                containsWildCard = false;
                            }

                            #endregion
                        }
                        else
                        {
                            containsWildCard = false;
                        }
                    }
                }
                #endregion
                #region Check for Star
                if (strReturn.Contains("*"))
                {
                    string[] splitStr = strReturn.Split("*".ToCharArray());

                    for (int i = 0; i < splitStr.Length-1 && !containsWildCard; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes

                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0)
                                {
                                    containsWildCard = false;
                                }
                                else
                                {
                                    containsWildCard = true;
                                }
                            }
                            else
                            {
                                containsWildCard = true;
                            }

                            #endregion
                        }
                        else
                        {
                            containsWildCard = true;
                        }
                    }
                } 
                #endregion
                #region Check for ?
                if (strReturn.Contains("?"))
                {
                    string[] splitStr = strReturn.Split("?".ToCharArray());

                    for (int i = 0; i < splitStr.Length-1 && !containsWildCard; i++)
                    {
                        string str = splitStr[i];
                        if (str.Contains(@"\"))
                        {
                            #region If the given string contains backslashes
                            int count = _BackSlashCounter(str);
                            if (count > 0)
                            {
                                if (count % 2 != 0)
                                {
                                    containsWildCard = false;
                                }
                                else
                                {
                                    containsWildCard = true;
                                }
                            }
                            else
                            {
                                containsWildCard = true;
                            }

                            #endregion
                        }
                        else
                        {
                            containsWildCard = true;
                        }
                    }
                } 
                #endregion
            }
            return containsWildCard;
        }



        /// <summary>
        /// Check whether the given string is a number or not.
        /// </summary>
        /// <param name="str">A string to be checked.</param>
        /// <returns>True if the given string is a number otherwise false.</returns>
        public static bool IsANumber(string str)
        {
            Regex isNumber = new Regex(@"^((-|\+)?[0-9]+(\.[0-9]+)?)+$");
            return isNumber.IsMatch(str);
        }

        #endregion

        #region Private Functions
        private static int _BackSlashCounter(string splitStr)
        {
            int count = 0;

            for (int i = splitStr.Length - 1; i >= 0; i--)
            {
                if (splitStr[i].ToString() == @"\")
                {
                    count++;
                }
                else
                {
                    break;
                }
            }
            return count;
        } 
        #endregion

       /// <summary>
        /// Determines whether the name is valid.
       /// </summary>
       /// <param name="name">The name.</param>
       /// <returns></returns>
        public static bool IsValidName(string name)
        {
            bool isValidName = false;
            Regex checkSlash = new Regex(@"^[^/]+$");
            if ((name != null) && (!string.Empty.Equals(name.Trim())) && (checkSlash.IsMatch(name)))
            {
                isValidName = true;
            }
            return isValidName;
        }

        /// <summary>
        /// Makes the name of the valid entity.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static string MakeValidEntityName(string name)
        {
            string str = string.Empty;
            if (name.Contains(_singleSlash))
            {
                str = name.Replace(_singleSlash, "_");
            }
            else
            {
                str = name;
            }
            if (name == string.Empty)
            {
                str = string.Empty;
            }
            return str;
        }



        #region Encryption and Decryption

        /// <summary>
        /// Encrypts the specified password.
        /// </summary>
        /// <param name="password">The input string.</param>
        /// <returns></returns>
        public static string Encrypt(string password)
        {
            byte[] iv = new byte[] { 0xF0, 0x3, 0x2D, 0x1D, 0x0, 0x4C, 0xAD, 0x3B };
            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }
            else
            {
                byte[] stringBytes = System.Text.Encoding.ASCII.GetBytes(password);
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider cryptoProvider = new MD5CryptoServiceProvider();
                tdes.Key = cryptoProvider.ComputeHash(System.Text.Encoding.ASCII.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
                tdes.IV = iv;
                return Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(stringBytes, 0, stringBytes.Length));
            }
        }

        /// <summary>
        /// Decrypts the specified input string.
        /// </summary>
        /// <param name="inputString">The encrypted input string.</param>
        /// <returns></returns>
        public static string Decrypt(string inputString)
        {
            byte[] iv = new byte[] { 0xF0, 0x3, 0x2D, 0x1D, 0x0, 0x4C, 0xAD, 0x3B };
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            else
            {
                byte[] stringBytes = Convert.FromBase64String(inputString);
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider cryptoProvider = new MD5CryptoServiceProvider();
                tdes.Key = cryptoProvider.ComputeHash(System.Text.Encoding.ASCII.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
                tdes.IV = iv;
                return System.Text.Encoding.ASCII.GetString(tdes.CreateDecryptor().TransformFinalBlock(stringBytes, 0, stringBytes.Length));
            }
        }


        #endregion

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public static void DeleteFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
        }

        /// <summary>
        /// Pings the host.
        /// </summary>
        /// <param name="hostName">Name of the host.</param>
        /// <returns></returns>
        public static bool PingHost(string hostName,ref string errorMessage)
        {
            bool status = true;
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            // Use the default Ttl value which is 128,
            // but change the fragmentation behavior.
            options.DontFragment = true;
            // Create a buffer of 32 bytes of data to be transmitted.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(new string('a', 32));
            int timeout = 1000;
            try
            {
                PingReply reply = pingSender.Send(hostName, timeout, buffer, options);
                if (reply != null)
                {
                    switch (reply.Status)
                    {
                        case IPStatus.Success:
                            break;
                        case IPStatus.TimedOut:
                            status = false;
                            errorMessage = string.Format(Generic.Connection_TimeOut, hostName);
                            break;
                        default:
                            status = false;
                            errorMessage = string.Format(Generic.Connection_Failed, hostName);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                string inner = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                status = false;
                errorMessage = string.Format(Generic.Connection_Failed, hostName);
            }
            finally
            {
                pingSender.Dispose();
            }
            return status;
        }

        /// <summary>
        /// Determines whether [is local host] [the specified computer name].
        /// </summary>
        /// <param name="computerName">Name of the computer.</param>
        /// <returns></returns>
        public static bool IsLocalHost(string computerName)
        {
            bool isLocal = false;
            if (computerName.Equals("localhost", StringComparison.InvariantCultureIgnoreCase) || computerName.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
            {
                isLocal = true;
            }
            return isLocal;
        }

        /// <summary>
        /// Creates the type.
        /// </summary>
        /// <param name="newTypeName">New name of the type.</param>
        /// <param name="baseClassType">Type of the base class.</param>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <returns></returns>
        public static Type CreateType(string newTypeName, Type baseClassType, string assemblyName)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            AssemblyName aName = new AssemblyName(assemblyName);
            AssemblyBuilder ab =
                currentDomain.DefineDynamicAssembly(
                aName,
                AssemblyBuilderAccess.Run);
            ModuleBuilder mb = ab.DefineDynamicModule("tmpModule");
            TypeBuilder tb = mb.DefineType(
                    newTypeName,
                    TypeAttributes.Public, baseClassType);
            return tb.CreateType();
        }

        /// <summary>
        /// Determines whether the [is m bd32].
        /// </summary>
        /// <returns></returns>
        public static bool IsMBD32()
        {
            bool is32 = false;
            //following key resides 64 bit installed machine
            string key64MbDZero = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\MIKE Zero";

            is32 = _GetVersion64Value(key64MbDZero);
            if (!is32)
            {
                //following key resides 64 bit installed machine
                string key64MbDTS = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\Time Series Package";

                is32 = _GetVersion64Value(key64MbDTS);

            }
            if (!is32)
            {
                //following key resides 64 bit installed machine
                string key64MbDMU = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\MIKE URBAN";

                is32 = _GetVersion64Value(key64MbDMU);

            }
            return is32;
        }

        /// <summary>
        /// Gets the version64 value.
        /// </summary>
        /// <param name="key64">The key64.</param>
        /// <returns></returns>
        private static bool _GetVersion64Value(string key64)
        {
            using (RegistryKey lannolorRegistry = Registry.LocalMachine.OpenSubKey(key64, false))
            {
                 if (lannolorRegistry != null)
                {
                    if (((lannolorRegistry.GetValue("Version64")) != null) && (lannolorRegistry.GetValue("Version64").ToString() == "No"))
                    {
                        return true;
                    }
                };
            }
            return false;
        }


        /// <summary>
        /// Determines whether [is mb ds Timeseries Package installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsMbDTimeseriesPackageInstalled()
        {
            string registryKey32 = @"SOFTWARE\LANNOLOR\2014\Time Series Package";
            string registryKey64 = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\Time Series Package";

            return _IsApplicationInstalled(registryKey32, registryKey64);
        }

        /// <summary>
        /// Determines whether [is mb dm KIKE zero installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsMbDMKIKEZeroInstalled()
        {
            string registryKey32 = @"SOFTWARE\LANNOLOR\2014\MIKE Zero";
            string registryKey64 = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\MIKE Zero";

            return _IsApplicationInstalled(registryKey32, registryKey64);
        }

        /// <summary>
        /// Determines whether [is mb dmike URBAN installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsMbDMIKEURBANInstalled()
        {
            string registryKey32 = @"SOFTWARE\LANNOLOR\2014\MIKE URBAN";
            string registryKey64 = @"SOFTWARE\Wow6432Node\LANNOLOR\2014\MIKE URBAN";

            return _IsApplicationInstalled(registryKey32, registryKey64);
        }
        /// <summary>
        /// Determines whether [is application installed] [the specified registry key32].
        /// </summary>
        /// <param name="registryKey32">The registry key32.</param>
        /// <param name="registryKey64">The registry key64.</param>
        /// <returns></returns>
        private static bool _IsApplicationInstalled(string registryKey32, string registryKey64)
        {
            using (RegistryKey lannolorRegistry = Registry.LocalMachine.OpenSubKey(registryKey64, false))
            {
                if (lannolorRegistry!= null)
                {
                    return true;
                };
                using (RegistryKey lannolorRegistryApp = Registry.LocalMachine.OpenSubKey(registryKey32, false))
                {
                    if (lannolorRegistryApp != null)
                    {
                        return true;
                    };
                }
            }
            return false;
        }

    }
}
