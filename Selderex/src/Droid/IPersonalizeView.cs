namespace Selderex.Droid
{
	/// <summary>
	/// Renames the gateway.
	/// </summary>
	public interface IPersonalizeView : IBaseView
	{
	}
}
