namespace Selderex.Droid
{
	/// <summary>
	/// Saves the current settings under a name the user enters.
	/// </summary>
	public interface IComfortSaveView : IBaseDisconnectableView
	{
	}
}
