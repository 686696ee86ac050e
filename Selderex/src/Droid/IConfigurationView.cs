/*
 * A disconnectable view that is told when the product's technology or mode changes.
 */
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
	public interface IConfigurationView : IBaseDisconnectableView
	{
		void OnTechnologyChanged(Technology technology);
		void OnModeChanged (Mode mode);
	}
}
