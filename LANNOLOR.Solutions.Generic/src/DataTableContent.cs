using System;
using System.Data;

namespace LANNOLOR.Solutions.Generic
{
    public class DataTableContent : DataTable
    {
        #region Fields

        /// <summary>
        /// Stays null with the parameterless constructor, and no setter exists to change it later.
        /// </summary>
        private Type _typeOf = null;

        DataTable _dataTable = null;
        
        #endregion

        #region Constructors
        
        /// <summary>
        /// Creates a DataTableContent
        /// </summary>
        public DataTableContent()
        {
        }

        /// <summary>
        /// Creates a content with the specified type.
        /// </summary>
        /// <param name="typeOf"></param>
        public DataTableContent(Type typeOf)
        {
            _typeOf = typeOf;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// The declared type of the content
        /// </summary>
        public System.Type TypeOf
        {
            get { return _typeOf; }
        }

        /// <summary>
        /// Held apart from this table's own rows and columns; assigning it does not fill them.
        /// </summary>
        public DataTable DataTableValues
        {
            get { return _dataTable; }
            set { _dataTable = value; }
        }

        #endregion Properties
    }
}
