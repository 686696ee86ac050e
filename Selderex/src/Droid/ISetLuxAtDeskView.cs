namespace Selderex.Droid
{
	/// <summary>
	/// Asks for the lux value at desk; the host reads LuxValue when the dialog closes.
	/// </summary>
	public interface ISetLuxAtDeskView : IBaseView
	{
		ushort LuxValue { get; set; }
	}
}
