using System;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// Minimum and maximum range type definition. So far it is limited to the integer data type.
    /// </summary>
    public class SupportedRange
    {
        /// <summary>
        /// Minimum value of the range.
        /// </summary>
        public int Min { get; private set; }
        /// <summary>
        /// Maximum value of the range.
        /// </summary>
        public int Max { get; private set; }
        /// <summary>
        /// Identifier for intends to differentiate the value types. So far only Int32 is used.
        /// </summary>
        public Type Type => typeof(int);
        /// <summary>
        /// A value is checked for the containment in the range.
        /// </summary>
        /// <param name="value">Test value.</param>
        /// <returns>Gets True when is part of range otherwise false.</returns>
        public bool IsSupported(int value)
        {
            if ((value >= Min) && (value <= Max))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public SupportedRange(int min, int max)
        {
            this.Min = min;
            this.Max = max;
        }
    }
}
