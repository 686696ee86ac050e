/*
 * Wraps one setting with its supported values, its current value and a flag. The untyped interface
 * lets items of different value types sit in one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex
{
    public class ProductSupportedConfigurationItem<T> : IProductSupportedConfigurationItem
    {
        public SupportedList<T> Values { get; set; }
        public T CurrentValue { get; private set; }
        public bool IsEnable { get; set; }

        public event Action<object> ValueChangedByUser = e => { };
        Type configType = typeof(T);

        public ProductSupportedConfigurationItem()
        {
        }

        public void Init(SupportedList<T> values, T[] defaultValues)
        {
            Values = values;
            // Fallback used when no default is supported; LINQ Last throws
            // InvalidOperationException if the supported list is empty.
            CurrentValue = values.List.Last();
            if (defaultValues != null)
            {
                // The first supported default is chosen; for example, defaults {T5min, T30min}
                // with only T30min supported give T30min.
                foreach (T v in defaultValues)
                {
                    if (values.IsSupported(v))
                    {
                        CurrentValue = v;
                        break;
                    }
                }
            }
            IsEnable = true;
        }

        public void SetCurrentValue(object value, bool byUser = false)
        {
            // The value must be convertible to T by Convert.ChangeType. The event fires only when
            // byUser is true, so other updates raise nothing.
            CurrentValue = (T)Convert.ChangeType(value, typeof(T));
            if (byUser) ValueChangedByUser(this);
        }

        public Type GetConfigType()
        {
            return configType;
        }

        public Tuple<Type, object> GetCurrentValue()
        {
            return new Tuple<Type, object>(configType, CurrentValue);
        }

        public Tuple<Type, object[]> GetSupportedValues()
        {
            return new Tuple<Type, object[]>(configType, Values.List.Cast<object>().ToArray());
        }
    }
}
