/*
 * A custom view that draws a horizontal row of DotsNumber filled circles and highlights the one at
 * SelectedDot. Its width comes from its measured height: each dot is as wide as the height, with a
 * gap of the same size between dots. Changing the count triggers a new layout pass, while changing
 * the selection only redraws.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Support.V4.Content;

namespace Selderex.Droid
{
    public class DotsIndicator : View
    {
	    int dotsNumber = 0;
	    int selectedDot = 0;
	    Paint DisabledDotPaint;
	    Paint EnabledDotPaint;

	    int CircleYCenter;
	    int DotRadius;

	    public int DotsNumber
	    {
	        get{ return dotsNumber; }
	        // The count changes the measured width, so it needs RequestLayout; a selection change
	        // only needs Invalidate.
	        set{ dotsNumber = value; RequestLayout(); }
	    }

	    public int SelectedDot
	    {
	        get { return selectedDot; }
	        set { selectedDot = value; Invalidate(); }
	    }

	    public DotsIndicator(Context context) : base(context)
        {
	        Initialize();
	    }

	    public DotsIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
	        Initialize();
	    }

	    public DotsIndicator(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
	        Initialize();
	    }

	    void Initialize()
        {
	        DisabledDotPaint = new Paint(PaintFlags.AntiAlias);
	        DisabledDotPaint.SetStyle(Paint.Style.Fill);
	        DisabledDotPaint.Color = new Color(ContextCompat.GetColor(Context, Resource.Color.dots_indicator_disabled));

	        EnabledDotPaint = new Paint(PaintFlags.AntiAlias);
	        EnabledDotPaint.SetStyle(Paint.Style.FillAndStroke);
	        EnabledDotPaint.Color = new Color(ContextCompat.GetColor(Context, Resource.Color.dots_indicator_enabled));
	    }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
	        base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

	        // Dots and gaps are each one height wide, with one gap fewer than dots. For example,
	        // height 10 with 3 dots gives 2*3*10 - 10 = 50.
	        var dotsWidth = 2 * DotsNumber * MeasuredHeight - MeasuredHeight;

            var width = ResolveSizeAndState(dotsWidth + PaddingStart + PaddingEnd, widthMeasureSpec, 0);
	        var height = ResolveSizeAndState(MeasuredHeight, heightMeasureSpec, 0);

            // Padding is counted before resolving, so the size stays within the parent's spec.
            SetMeasuredDimension(width, height);
	    }

	   protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
	        base.OnSizeChanged(w, h, oldw, oldh);

	        CircleYCenter = h / 2;
	        // The radius comes from the height minus vertical padding, while the center uses the
	        // full height, so the dots sit mid-view.
	        DotRadius = (h - PaddingTop - PaddingBottom) /2;
	   }

	    protected override void OnDraw(Canvas canvas)
        {
	        base.OnDraw(canvas);
	        // The first center sits one radius inside the start padding, so the first dot touches
	        // the padding edge.
	        var cx = DotRadius + PaddingStart;

	        for (int i = 0; i < DotsNumber; i++)
            {
	            // A SelectedDot outside 0 to DotsNumber-1 leaves every dot in the disabled color.
	            canvas.DrawCircle(cx, CircleYCenter, DotRadius, (i == SelectedDot) ? EnabledDotPaint : DisabledDotPaint);

	            // Four radii equal one diameter plus an equal gap, matching the spacing assumed in
	            // OnMeasure when the vertical padding is zero.
	            cx += DotRadius * 4;
	        }
	    }
	}
}
