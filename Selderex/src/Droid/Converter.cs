/*
 * Converts between seek bar progress 0–100 and a BLE correction of −30 to +30, using integer
 * arithmetic.
 */
using System;

namespace Selderex.Droid
{
	public static class Converter
	{
		private const int CorrectionRange = 60;
		private const int AndroidMaxProgress = 100;

		public static int FromAndroidToBle(int seekBarProgress)
		{
			// Example: progress 0 gives −30, 50 gives 0, and 100 gives 30.
			var correction = seekBarProgress * CorrectionRange / AndroidMaxProgress - 30;
			Console.WriteLine($"BLE correction => {correction}");
			return correction;
		}

		public static int FromBleToAndroid(int correction)
		{
			// Example: correction 10 gives 40 × 100 / 60 = 66, with the fraction dropped.
			var progress = (30 + correction) * AndroidMaxProgress / CorrectionRange;
			Console.WriteLine($"Android progress => {progress}");
			return progress;
		}
	}
}
