namespace Selderex.Droid
{
	/// <summary>
	/// Lets the user choose the technology or the mode.
	/// </summary>
	public interface ITechnologyView : IBaseDisconnectableView
	{
	}
}
