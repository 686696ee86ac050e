namespace Selderex.Droid
{
	/// <summary>
	/// Lets the user pick the product type.
	/// </summary>
	public interface IProductsView : IBaseDisconnectableView
	{
	}
}
