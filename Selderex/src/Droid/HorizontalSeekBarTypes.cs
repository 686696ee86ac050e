/*
 * Closes the generic HorizontalSeekBar over three value types, so each bar can be named in a
 * layout or built in code. The light-level and sensitivity bars fill FixedValues in each of their
 * three constructors, after the base constructor has run, so the list is set whichever constructor
 * Android or the code uses. The string bar sets no values of its own.
 */
namespace Selderex.Droid
{
    using System.Collections.Generic;
    using Android.Content;
    using Android.Util;
    using Android.Widget;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Java.Lang;

    public class HorizontalSeekBarLightLevel : HorizontalSeekBar<LightLevel>
    {
        public HorizontalSeekBarLightLevel(Context context) : base(context)
        {
            this.Init();
        }

        public HorizontalSeekBarLightLevel(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.Init();
        }

        public HorizontalSeekBarLightLevel(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.Init();
        }

        /// <summary>
        /// Replaces FixedValues with a new two-entry list, Default then LowExclusion, so a second
        /// call swaps in a fresh list instead of adding to the old one.
        /// </summary>
        private void Init()
        {
            this.FixedValues = new List<LightLevel>()
            {
                LightLevel.Default,
                LightLevel.LowExclusion            
            };
        }
    }

    public class HorizontalSeekBarSensitivity : HorizontalSeekBar<Sensitivity>
    {
        public HorizontalSeekBarSensitivity(Context context) : base(context)
        {
            this.Init();
        }

        public HorizontalSeekBarSensitivity(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.Init();
        }

        public HorizontalSeekBarSensitivity(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.Init();
        }

        /// <summary>
        /// Puts Sens3 ahead of Sens2; the list keeps that order, and no other sensitivity is
        /// included.
        /// </summary>
        private void Init()
        {
            this.FixedValues = new List<Sensitivity>()
            {
                Sensitivity.Sens3,
                Sensitivity.Sens2,
                
            };
        }
    }

    /// <summary>
    /// Sets no FixedValues in any constructor, so any fixed values must be given to this bar from
    /// outside this class.
    /// </summary>
    public class HorizontalSeekBarString : HorizontalSeekBar<string>
    {
        public HorizontalSeekBarString(Context context) : base(context)
        {
        }

        public HorizontalSeekBarString(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HorizontalSeekBarString(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }
    }
}
