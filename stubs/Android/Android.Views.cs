// Plain stand-in of the Android host: Android.Views, Android.Util, Android.Graphics, Android.Text, Android.Webkit (only what the app calls).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Util
{
    public interface IAttributeSet { }
    /// <summary>
    /// Density is always 0 here, while Android gives the screen's scale factor (1.0 at mdpi, 2.0 at
    /// xhdpi), so any dp-to-pixel product comes out 0.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object { public float Density => 0; }

    public static class Log
    {
        public static int Debug(string tag, string msg) => Write('D', tag, msg);
        public static int Info(string tag, string msg) => Write('I', tag, msg);
        public static int Warn(string tag, string msg) => Write('W', tag, msg);
        public static int Error(string tag, string msg) => Write('E', tag, msg);
        /// <summary>
        /// Writes "D/tag: msg" to the console and returns 0, whereas Android writes to logcat and
        /// returns the number of bytes written.
        /// </summary>
        static int Write(char priority, string tag, string msg) { Console.WriteLine($"{priority}/{tag}: {msg}"); return 0; }
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum WindowManagerFlags { KeepScreenOn = 0x80 }
    public interface IViewParent { }

    public class View : Java.Lang.Object
    {
        public View(Context context) { }
        public View(Context context, IAttributeSet attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyle) { }
        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        /// <summary>
        /// The constructors ignore their context, and Context is always null, unlike Android, where
        /// a view returns the context it was built with.
        /// </summary>
        public Context Context => null;
        public Resources Resources => null;
        public IViewParent Parent => null;
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public float Alpha { get; set; }
        public bool Pressed { get; set; }
        public Drawable Background { get; set; }
        public int Width => 0;
        public int Height => 0;
        public int MeasuredHeight => 0;
        public int PaddingLeft => 0;
        public int PaddingTop => 0;
        public int PaddingRight => 0;
        public int PaddingBottom => 0;
        public int PaddingStart => 0;
        public int PaddingEnd => 0;
        public virtual bool Clickable { get; set; }
        public virtual bool Enabled { get; set; }
        /// <summary>
        /// Always null here, while Android searches the view's hierarchy and gives null only when
        /// no view has that id.
        /// </summary>
        public View FindViewById(int id) => null;
        public T FindViewById<T>(int id) where T : View => null;
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetBackgroundColor(Color color) { }
        public virtual void SetBackgroundResource(int resid) { }
        /// <summary>
        /// The action is never run and false is returned, whereas Android queues it on the UI
        /// thread and returns true once queued.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) => false;
        /// <summary>
        /// Click is never raised here, while Android calls the click listener and returns true when
        /// one was set.
        /// </summary>
        public bool PerformClick() => false;
        public void Invalidate() { }
        public void RequestLayout() { }
        public static int ResolveSizeAndState(int size, int measureSpec, int childMeasuredState) => 0;
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public int ChildCount => 0;
        public View GetChildAt(int index) => null;
        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;
        public virtual void AddView(View child, int index, LayoutParams @params) { }
        public class LayoutParams : Java.Lang.Object { public const int WrapContent = -2; }
    }

    public abstract class LayoutInflater : Java.Lang.Object
    {
        public static LayoutInflater From(Context context) => null;
        public View Inflate(int resource, ViewGroup root) => null;
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => null;
    }

    public sealed class MotionEvent : Java.Lang.Object { public MotionEventActions Action => default; }
    public sealed class ViewTreeObserver : Java.Lang.Object { public interface IOnGlobalLayoutListener { void OnGlobalLayout(); } }

    public abstract class Window : Java.Lang.Object
    {
        public void AddFlags(WindowManagerFlags flags) { }
        public void ClearFlags(WindowManagerFlags flags) { }
        public bool RequestFeature(WindowFeatures featureId) => false;
        public void SetLayout(int width, int height) { }
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum ShowFlags { Implicit = 1 }
    public sealed class InputMethodManager : Java.Lang.Object { public bool ShowSoftInput(Android.Views.View view, ShowFlags flags) => false; }
}

namespace Android.Graphics
{
    [Flags] public enum PaintFlags { AntiAlias = 1 }

    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static implicit operator int(Color color) => color.argb;
        public static Color Blue => default;
        public static Color Gray => default;
        public static Color Transparent => default;
        public static Color White => default;
        /// <summary>
        /// Every named colour and every parsed string give default, which is 0, a fully transparent
        /// black. Android's ParseColor throws on a string it cannot parse.
        /// </summary>
        public static Color ParseColor(string colorString) => default;
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        public Paint(PaintFlags flags) { }
        public Color Color { get; set; }
        public Align TextAlign { get; set; }
        public float TextSize { get; set; }
        public float StrokeWidth { get; set; }
        public bool FakeBoldText { get; set; }
        public bool AntiAlias { get; set; }
        public void SetStyle(Style style) { }
        public ColorFilter SetColorFilter(ColorFilter filter) => null;
        public Typeface SetTypeface(Typeface typeface) => null;
        public FontMetrics GetFontMetrics() => null;
        public void GetTextBounds(string text, int start, int end, Rect bounds) { }
        public sealed class Align : Java.Lang.Object { public static Align Left => null; }
        public sealed class Style : Java.Lang.Object { public static Style Fill => null; public static Style FillAndStroke => null; }
        public class FontMetrics : Java.Lang.Object { public float Ascent; public float Descent; }
    }

    public class Canvas : Java.Lang.Object
    {
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
        public void DrawText(string text, float x, float y, Paint paint) { }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public int Left, Right;
        public Rect() { }
        /// <summary>
        /// The edges are ignored, so Left and Right stay 0 and Width() is 0, unlike Android, which
        /// stores the four edges.
        /// </summary>
        public Rect(int left, int top, int right, int bottom) { }
        public int Width() => Right - Left;
    }

    public sealed class Bitmap : Java.Lang.Object { public int Width => 0; public int Height => 0; }

    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => null;
        public static Bitmap DecodeResource(Resources res, int id) => null;
        public class Options : Java.Lang.Object { public bool InJustDecodeBounds; public int InSampleSize; public int OutHeight; }
    }

    public class Typeface : Java.Lang.Object { public static Typeface CreateFromAsset(AssetManager mgr, string path) => null; }
    public class ColorFilter : Java.Lang.Object { }
    public class ColorMatrix : Java.Lang.Object { public void SetSaturation(float sat) { } }
    public class ColorMatrixColorFilter : ColorFilter { public ColorMatrixColorFilter(ColorMatrix matrix) { } }
    public class PorterDuff : Java.Lang.Object { public sealed class Mode : Java.Lang.Object { public static Mode SrcIn => null; } }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public void ClearColorFilter() { }
        public void SetColorFilter(ColorFilter colorFilter) { }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
        public void SetBounds(int left, int top, int right, int bottom) { }
        /// <summary>
        /// Returns null, so a chained call throws, whereas Android returns this same drawable.
        /// </summary>
        public Drawable Mutate() => null;
    }

    public class BitmapDrawable : Drawable { }

    public class LayerDrawable : Drawable
    {
        public Drawable FindDrawableByLayerId(int id) => null;
        public Drawable GetDrawable(int index) => null;
    }

    public class GradientDrawable : Drawable
    {
        public void SetColor(int argb) { }
        public void SetStroke(int width, Color color) { }
    }
}

namespace Android.Text
{
    public enum InputTypes { ClassNumber = 2 }
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) => Text = text;
        public IEnumerable<char> Text { get; }
    }
}

namespace Android.Animation { public class ValueAnimator : Java.Lang.Object { } }

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context) { }
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { }
    }
}
