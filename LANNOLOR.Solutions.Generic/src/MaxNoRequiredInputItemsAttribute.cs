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
        public MaxNoRequiredInputItemsAttribute(int maxNoRequiredInputItems)
        {
            _maxNoRequiredInputItems = maxNoRequiredInputItems;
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
