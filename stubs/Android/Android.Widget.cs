// Plain stand-in of the Android host: Android.Widget (only what the app calls).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        /// <summary>
        /// Setting Text raises no TextChanged here, unlike Android, which raises it on every
        /// change.
        /// </summary>
        public string Text { get; set; }
        public string Hint { get; set; }
        public InputTypes InputType { get; set; }
        public Typeface Typeface { get; set; }
        public void SetTextColor(Color color) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetCompoundDrawablesRelative(Drawable start, Drawable top, Drawable end, Drawable bottom) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }

    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        /// <summary>
        /// Setting Checked raises no CheckedChange here, though Android notifies listeners when the
        /// state changes.
        /// </summary>
        public bool Checked { get; set; }
        public void SetButtonDrawable(Drawable drawable) { }
        public class CheckedChangeEventArgs : EventArgs { public bool IsChecked { get; } }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public void SetSelection(int index) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable => null;
        public void SetImageBitmap(Bitmap bm) { }
        public void SetImageResource(int resId) { }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class SeekBar : View
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SeekBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        /// <summary>
        /// Progress is neither clamped nor reported here. Android limits it to 0..Max and raises
        /// ProgressChanged.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; }
        public Drawable ProgressDrawable { get; set; }
        public ColorStateList ProgressTintList { get; set; }
        public Drawable Thumb => null;
        public void SetThumb(Drawable thumb) { }
        public class ProgressChangedEventArgs : EventArgs { public int Progress { get; } public bool FromUser { get; } }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual void ClearCheck() { }
    }

    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        public class ItemClickEventArgs : EventArgs { public int Position { get; } }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public BaseAdapter Adapter { get; set; }
        public Drawable Divider { get; set; }
        public bool ItemsCanFocus { get; set; }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() { }
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(Context context) { }
        public event EventHandler DismissEvent;
        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool OutsideTouchable { get; set; }
        public void SetBackgroundDrawable(Drawable background) { }
        public void ShowAsDropDown(View anchor) { }
        public void Dismiss() { }
    }

    public class Toast : Java.Lang.Object
    {
        /// <summary>
        /// Returns null, so MakeText(...).Show() throws NullReferenceException here, whereas
        /// Android returns a toast ready to show.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => null;
        public void Show() { }
    }
}
