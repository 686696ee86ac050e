/*
 * Wraps a checkbox and a caption, inflated from one layout, in a single frame view, and re-raises
 * the checkbox's checked-change events as its own. All three constructors go through Initialize,
 * which must inflate and look up both children before any property touches them. When XML
 * attributes are given, a background attribute replaces the checkbox's box drawable and the
 * frame's own background, and a custom boolean decides whether the caption shows.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;

namespace Selderex.Droid
{
    public class CommandCheckBox : FrameLayout, ICommandItem
    {
        private const int DefaultResId = 0;

        private TextView Caption;
        private CheckBox ActionBox;

        /// <summary>
        /// Starts with an empty handler, so Invoke never meets null even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler<CompoundButton.CheckedChangeEventArgs> CheckedChange = (s, e) => {};

        public string Text
        {
            get
            {
                return Caption.Text;
            }
            set
            {
                Caption.Text = value;
            }
        }

        public ViewStates TextVisibility
        {
            get
            {
                return Caption.Visibility;
            }
            set
            {
                Caption.Visibility = value;
            }
        }

        public override bool Clickable
        {
            get
            {
                return base.Clickable;
            }
            set
            {
                // Disabling also stops the inner checkbox from taking taps itself and dims it to
                // half opacity as a visual cue.
                base.Clickable = value;
                ActionBox.Clickable = value;
                ActionBox.Alpha = value ? 1 : 0.5f;
            }
        }

        public bool Checked
        {
            get
            {
                return ActionBox.Checked;
            }
            set
            {
                ActionBox.Checked = value;
            }
        }

        public CommandCheckBox(Context context) : base(context)
        {
            Initialize(null);
        }

        public CommandCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public CommandCheckBox(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(attrs);
        }

        private void Initialize(IAttributeSet attrs)
        {
            LayoutInflater.From(Context).Inflate(Resource.Layout.CommandCheckBox, this, true);

            ActionBox = FindViewById<CheckBox>(Resource.Id.checkbox);
            Caption = FindViewById<TextView>(Resource.Id.textview);

            ActionBox.CheckedChange += (s, e) =>
            {
                // Passes this control as the sender, so listeners see the compound view rather
                // than the inner checkbox.
                CheckedChange.Invoke(this, e);
            };

            if (attrs != null)
            {
                PopulateDefaultAttrs(attrs);
                PopulateCustomAttrs(attrs);
            }
        }

        private void PopulateDefaultAttrs(IAttributeSet attrs)
        {
            // Index 0 of the returned array corresponds to the single Background entry from
            // GetAttrsArray.
            TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, GetAttrsArray(), DefaultResId, DefaultResId);

            try
            {
                int resourceId = a.GetResourceId(0, DefaultResId);
                // The box drawable and frame background are cleared even without a background
                // attribute, so in that case the checkbox draws no box at all.
                ActionBox.SetButtonDrawable(null);
                Background = null;
                if (resourceId != DefaultResId)
                {
                    ActionBox.SetBackgroundResource(resourceId);
                }
            }
            finally
            {
                // Recycling in finally returns the array even if reading an attribute throws.
                a.Recycle();
            }
        }

        private void PopulateCustomAttrs(IAttributeSet attrs)
        {
            TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CommandCheckBox, DefaultResId, DefaultResId);

            try
            {
                // The caption defaults to visible when the attribute is absent, and false uses
                // Gone so it takes no layout space.
                var textVisible = a.GetBoolean(Resource.Styleable.CommandCheckBox_ccb_visibletext, true);
                Caption.Visibility = textVisible ? ViewStates.Visible : ViewStates.Gone;
            }
            finally
            {
                a.Recycle();
            }
        }

        private int[] GetAttrsArray()
        {
            int[] attrs = { global::Android.Resource.Attribute.Background };

            return attrs;
        }
    }
}
