using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// The handler signature for property value events.
    /// </summary>
    public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
    //-------------------------------------------------------------------------
    // PropertySpecEventArgs Class
    //-------------------------------------------------------------------------
    /// <summary>
    /// Provides data for the property specification events, 
    /// <see cref="E:PropertySpec.GetValue" /> and 
    /// <see cref="E:PropertySpec.SetValue" />.
    /// </summary>
    public class PropertySpecEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySpecEventArgs" />
        /// class using the same arguments as the Control:ControlEventArgs class.
        /// </summary>
        /// <param name="item">The property value being retrieved.</param>
        /// <param name="itemIndex">The index of the item.</param>        
        /// <param name="value">The value of the item.</param>
        public PropertySpecEventArgs(object item, int itemIndex,
            object value)
        {
            // Value is the only member that can change after construction, so a handler can hand a
            // result back through it.
            this.value = value;
            this.item = item;
            this.itemIndex = itemIndex;
        }

        /// <summary>
        /// Gets the property value being retrieved.
        /// </summary>
        /// <value>The property value being retrieved.</value>
        public object Item
        {
            get { return item; }
        }

        /// <summary>
        /// Gets the index (Int32) of the item requesting the value.
        /// </summary>
        /// <value>An integer index of the item.</value>
        public int Index
        {
            get { return itemIndex; }
        }
        /// <summary>
        /// Gets or sets the value of the selected extension 
        /// based on the type of the extension.
        /// </summary>
        /// <value>The value of the selected extesnsion.</value>
        public object Value
        {
            // Settable so that a GetValue handler can supply the result.
            get { return value; }
            set { this.value = value; }
        }

        //---------------------------------------------------------------------
        // PropertySpecEventArgs private fields
        //---------------------------------------------------------------------
        private object value;
        private object item;
        private int itemIndex;
    } // End of PropertySpecEventArgs class
}
