namespace Selderex.Droid
{
	/// <summary>
	/// Shows versions, legal text and contact data.
	/// </summary>
	public interface IInfoView : IBaseDisconnectableView
	{
	}
}
