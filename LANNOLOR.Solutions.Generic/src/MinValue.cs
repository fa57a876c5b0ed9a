namespace LANNOLOR.Solutions.Generic
{
    using System;

    /// <summary>
    /// With no AttributeUsage, the defaults apply: it can mark any target, once per target.
    /// </summary>
    public class MinValue : Attribute
    {
        private double _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="MinValue"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public MinValue(double value)
        {
            // Stored unchecked, so NaN or infinity is kept as given.
            _value = value;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

    }
}
