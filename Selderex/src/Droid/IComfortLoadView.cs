using System;

namespace Selderex.Droid
{
	/// <summary>
	/// Lists saved settings and raises ConfigurationSelected when one is picked.
	/// </summary>
	public interface IComfortLoadView : IBaseDisconnectableView
	{
		event EventHandler<ConfigurationSelectedEventArgs> ConfigurationSelected;
	}
}
