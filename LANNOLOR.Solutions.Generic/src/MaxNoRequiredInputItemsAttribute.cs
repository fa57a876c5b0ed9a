using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Specifies the maximum number of required input items.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MaxNoRequiredInputItemsAttribute : Attribute
    {
        private int _maxNoRequiredInputItems;

        /// <summary>
        /// Initializes a new instance of the MaxNoRequiredInputItemsAttribute class.
        /// </summary>
        public MaxNoRequiredInputItemsAttribute(int maxMaxNoRequiredInputItemsAttribute)
        {
            _maxNoRequiredInputItems = maxMaxNoRequiredInputItemsAttribute;
        }

        /// <summary>
        /// The maximum number of required input items
        /// </summary>
        public int MaxNoRequiredInputItems
        {
            get => _maxNoRequiredInputItems;
        }
    }
}
