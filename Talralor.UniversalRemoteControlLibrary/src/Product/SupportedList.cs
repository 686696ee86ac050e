using System;
using System.Collections.Generic;
using System.Linq;
using Talralor.DotNETLibrary.Log;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// List with a complete list of value type elements for element type specific evaluation.
    /// </summary>
    /// <typeparam name="TValue">The type of the list.</typeparam>
    public class SupportedList<TValue>
    {
        /// <summary>
        /// List of elements.
        /// </summary>
        public TValue[] List { get; private set; }
        /// <summary>
        /// Checks the presence of a given value in the list.
        /// </summary>
        /// <param name="value">Test value.</param>
        /// <returns>Gets true when the value is part of the list, if not false.</returns>
        public bool IsSupported(TValue value)
        {
            if (List.Contains(value))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Cinstructor of the class.
        /// </summary>
        /// <param name="list">List of elements.</param>
        public SupportedList(TValue[] list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }
            List = list;
        }
        /// <summary>
        /// Cinstructor of the class.
        /// </summary>
        /// <param name="list">Collection of elements.</param>
        public SupportedList(IEnumerable<TValue> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }
            List = list.ToArray();
        }
    }
}
