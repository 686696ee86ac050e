using Android.Content;
using System.Collections.Generic;
using Android.Util;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
	/// <summary>
	/// Percent seek bar whose only fixed value is NoChange, set by every constructor so XML
	/// inflation and code creation behave the same.
	/// </summary>
	public class HorizontalSeekBarPercent : HorizontalSeekBar<Percentage>
	{
		public HorizontalSeekBarPercent (Context context) : base(context) 
		{
			Init();
		}

		public HorizontalSeekBarPercent (Context context, IAttributeSet attrs) : base(context, attrs) 
		{
			Init();
		}

		public HorizontalSeekBarPercent (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) 
		{
			Init();
		}

		/// <summary>
		/// Replaces any fixed values the base class holds.
		/// </summary>
		private void Init()
		{
			this.FixedValues = new List<Percentage>{ Percentage.NoChange };
		}
	}
}
