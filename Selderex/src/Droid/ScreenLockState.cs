/*
 * One global, settable KeepScreenOff flag shared across the Android code.
 */
namespace Selderex.Droid
{
	public static class ScreenLockState
	{
		public static bool KeepScreenOff { get; set; }
	}
}
