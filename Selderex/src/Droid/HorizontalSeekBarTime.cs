/*
 * A Time-valued horizontal seek bar whose constructors all call Init. This way the fixed Time
 * entries are set however the view is created or inflated.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using System.Collections.Generic;

namespace Selderex.Droid
{
    public class HorizontalSeekBarTime : HorizontalSeekBar<Time>
    {
        public HorizontalSeekBarTime(Context context) : base(context) { Init(); }
        public HorizontalSeekBarTime(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public HorizontalSeekBarTime(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Init(); }
        /// <summary>
        /// Assigns a new two-entry list on each construction.
        /// </summary>
        private void Init()
        {
            // Kept in this order.
            FixedValues = new List<Time>()
            {
                Time.Unused,
                Time.TOff
            };
        }
    }
}
