/*
 * Wraps an inflated layout of a touch button and a caption label in one frame, so callers set
 * caption, clickability and background on the composite while the inner button does the drawing
 * and touch handling. Each constructor runs Initialize, which inflates the children, forwards the
 * inner button's clicks to this view, then applies the XML background and caption-visibility
 * attributes when an attribute set is given.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;

namespace Selderex.Droid
{
    public class CommandButton : FrameLayout, ICommandItem
    {
        private const int DefaultResId = 0;

        TextView Caption;
        TouchButton ActionButton;

        public string Text {
            get { return Caption.Text; }
            set { Caption.Text = value; }
        }

        public ViewStates TextVisibility {
            get { return Caption.Visibility; }
            set { Caption.Visibility = value; }
        }

        /// <summary>
        /// Disabling also dims the inner button to half opacity, and enabling restores full
        /// opacity.
        /// </summary>
        public override bool Clickable {
            get { return base.Clickable; }
            set {
                    base.Clickable = value;
                    ActionButton.Clickable = value;
                    ActionButton.Alpha = value ? 1 : 0.5f;
            }
        }

        public event EventHandler<TouchEventArgs> ButtonTouched {
            add { ActionButton.OnTouch = value; }
            remove { ActionButton.OnTouch -= value; }
        }

        public CommandButton (Context context) : base(context)
        {
            Initialize(null);
        }

        public CommandButton (Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public CommandButton (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(attrs);
        }

        /// <summary>
        /// Redirected to the inner button, so setting a background on this view styles the button
        /// rather than the frame.
        /// </summary>
        public override void SetBackgroundResource (int resid)
        {
            ActionButton.SetBackgroundResource(resid);
        }

        private void Initialize (IAttributeSet attrs)
        {
            // Attaching to this frame makes the inflated children its own, which the FindViewById
            // calls that follow rely on.
            LayoutInflater.From(Context).Inflate(Resource.Layout.command_button, this, true);
            ActionButton = FindViewById<TouchButton>(Resource.Id.command_button_action);
            Caption = FindViewById<TextView>(Resource.Id.command_button_caption);

            // Forwards the inner button's click to this view, so Click handlers attached to the
            // CommandButton fire.
            ActionButton.Click += (s, e) => PerformClick();

            if (attrs != null)
            {
                PopulateDefaultAttrs(attrs);
                PopulateCustomAttrs(attrs);
            }
        }

        private void PopulateDefaultAttrs(IAttributeSet attrs)
        {
            Android.Content.Res.TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, GetAttrsArray(), 0, 0);
            
            try {
                // Index 0 matches the single entry of GetAttrsArray; when no background is given,
                // the default 0 leaves the inner button's background as it was.
                int backgroundResId = a.GetResourceId(0, DefaultResId);

						// The frame's own background is cleared so that only the inner button
						// shows the background named in XML.
						this.Background = null;

                if (backgroundResId != DefaultResId)
                {
						ActionButton.SetBackgroundResource(backgroundResId);
                }
            } finally {
                a.Recycle();
            }
        }

        private void PopulateCustomAttrs (IAttributeSet attrs)
        {
            var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CommandButton, 0, 0);

            try
            {
                // The caption shows unless show_caption is false, in which case Gone also removes
                // its space from the layout.
                bool showCaption = a.GetBoolean(Resource.Styleable.CommandButton_show_caption, true);
                Caption.Visibility = showCaption ? ViewStates.Visible : ViewStates.Gone;
            }
            finally
            {
                a.Recycle();
            }
        }

        private int[] GetAttrsArray()
        {
            return new int[] {
				Android.Resource.Attribute.Background
            };
        }
    }
}
