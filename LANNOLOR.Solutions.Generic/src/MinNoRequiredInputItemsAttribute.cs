using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Sets the min number of items required in order to run
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MinNoRequiredInputItemsAttribute : Attribute
    {
        private int _minNoRequiredInputItems;

        /// <summary>
        /// The value is stored without validation, so zero or negative counts are accepted. At most
        /// one is allowed per class.
        /// </summary>
        public MinNoRequiredInputItemsAttribute(int minNoRequiredInputItems)
        {
            _minNoRequiredInputItems = minNoRequiredInputItems;
        }

        /// <summary>
        /// Gets the min number of requried input items issue
        /// </summary>
        public int MinNoRequiredInputItems
        {
            get { return _minNoRequiredInputItems; }
        }

    }
}
