using System.Collections;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// PropertyTable class that wraps a Hashtable.
    /// </summary>
    public class PropertyTable : PropertyBag
    {
        #region Fields

        private Hashtable _propValues;
        
        #endregion
        
        #region Class Interface

        /// <summary>
		/// Create a PropertyTable using a string,object hashtable.
		/// </summary>
		public PropertyTable() : base()
		{
            // Create the hashtable.
            _propValues = new Hashtable();
		}

        /// <summary>
        /// Gets/sets the property value by key.
        /// </summary>
		public object this[string key]
		{
            get { return _propValues[key]; }
			set { _propValues[key] = value; }
		}

		#endregion
		
		#region Instance Methods

		/// <summary>
		/// Fills e.Value before the base call so base handlers see the stored value, and an unknown
		/// name yields null.
		/// </summary>
		protected override void OnGetValue(PropertySpecEventArgs e) 
		{
			e.Value = _propValues[e.Property.Name];
			base.OnGetValue (e);
		}

		protected override void OnSetValue(PropertySpecEventArgs e) 
		{
			// Stores before raising the base event, and a repeated name simply overwrites the
			// earlier value.
			_propValues[e.Property.Name] = e.Value;
			base.OnSetValue (e);
		}

		#endregion
    }
}
