/*
 * A disconnectable view that receives ambient light readings and is told when measuring starts,
 * with a correction value.
 */
namespace Selderex.Droid
{
	public interface ILuxMeasurementView : IBaseDisconnectableView
	{
		void OnLightValueChanged (ushort light);
		void OnMeasuringStarted (int correction);
	}
}
