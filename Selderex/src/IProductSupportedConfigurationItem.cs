/*
 * A configuration item that exposes its type, its current value and its supported values, each
 * paired with a Type.
 */
using System;
namespace Selderex
{
	public interface IProductSupportedConfigurationItem
	{
		Type GetConfigType ();
		void SetCurrentValue (object value, bool byUser);
		Tuple<Type, object> GetCurrentValue ();
		Tuple<Type, object[]> GetSupportedValues ();
	}
}
