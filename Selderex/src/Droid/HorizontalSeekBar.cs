/*
 * A SeekBar that maps a list of values of type T onto horizontal pixel slots and draws text over
 * the track: a title, the selected value's label, and optional start, center and end texts.
 * InitValues measures each label, and CalculateLabelPositions turns those widths into slot ranges
 * once the view has a width. UpdateProgress moves the thumb to the middle of the current value's
 * slot, and GetLocalizedItem maps a thumb position back to a value. Enable grays the whole control
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using Talralor.UniversalRemoteControlLibrary;

namespace Selderex.Droid
{
    public class HorizontalSeekBar<T> : SeekBar, ISeekBar<T>
    {
        private const int NumberOfCoordinatesPerLine = 4;
        private const int NoValue = -1;

        /// <summary>
        /// Full line height of TextPaint, rounded up; the title and value-label baselines are one
        /// and two multiples of it.
        /// </summary>
        private float FontHeight;
        private int TopPadding;

        private int StartEndPadding;
        private int SeparatorTopMargin;
        private int SeparatorHeight;

        private Bitmap impulseIcon;

        private Paint TextPaint;
        private Paint DividerPaint;
        private Color TitleColor;
        private Color ProgressInscriptionColor;
        private Color ProgressInscriptionColorDeactivated;

        private Rect TextBounds;

        private Color EnabledColor;
        private Color DisabledColor;

        public bool DrawProgressOverThumb { get; set; } = true;
        private bool enable = true;
        private string NameInscription = string.Empty;

        /// <summary>
        /// One item per value in InitValues order, holding its label width and the inclusive pixel
        /// range set by CalculateLabelPositions.
        /// </summary>
        public List<SliderItem<T>> LocalizedValues;
        /// <summary>
        /// Values whose slot is exactly as wide as their label and whose label is always drawn;
        /// InitValues reads the fixed flag, so this list must be filled before that call.
        /// </summary>
        protected List<T> FixedValues { get; set; }
        private List<T> values;

        /// <summary>
        /// Each label width is the measured text plus a 10dp margin, e.g. 80 px of text at density
        /// 2 gives 100. Slots need the view width, so before the first layout only the items are
        /// built and OnSizeChanged finishes the layout.
        /// </summary>
        public void InitValues(List<T> values)
        {
            this.values = values;

            Rect bounds = new Rect();
            int margin = (int)(10 * global::Android.Content.Res.Resources.System.DisplayMetrics.Density);

            LocalizedValues = new List<SliderItem<T>>();
            foreach (T value in values)
            {
                bool isFixed = FixedValues.Any(v => v.Equals(value));
                var item = new SliderItem<T>(value, isFixed);
                TextPaint.GetTextBounds(item.LocalizedValue, 0, item.LocalizedValue.Length, bounds);
                item.TextWidth = bounds.Width() + margin;
                LocalizedValues.Add(item);
            }

            if (Width == 0) return;    //wenn der gesamte Kontroll noch nicht gerendert wurde, kann der Durschnitt der Label-Breite nicht berechnet werden

            CalculateLabelPositions();
            Invalidate();
        }

        private T currentValue;
        /// <summary>
        /// InitValues must have run first, since values is read without a check. Null is ignored, a
        /// value missing from the list falls back to the first one, and the thumb then moves to
        /// that value's slot.
        /// </summary>
        public T CurrentValue
        {
            get { return currentValue; }
            set
            {
                if(value == null) 
                    return;

                if(values.Contains(value))
                    currentValue = value;
                else
                    currentValue = values[0];

                UpdateProgress();
            }
        }

        /// <summary>
        /// Disabling puts a zero-saturation color matrix on the thumb, text and divider paints and
        /// tints the track with DisabledColor; enabling clears those filters. Before Lollipop,
        /// which lacks ProgressTintList, a SrcIn filter on the background layer is used instead.
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set
            {
                enable = value;

                if(enable)
                {
                    Thumb.ClearColorFilter();
                    TextPaint.SetColorFilter(null);
                    DividerPaint.SetColorFilter(null);

                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    {
                        ProgressTintList = Android.Content.Res.ColorStateList.ValueOf(EnabledColor);
                    }
                    else
                    {
                        GetProgressDrawable().ClearColorFilter();
                    }
                }
                else
                {
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.SetSaturation(0f);
                    ColorMatrixColorFilter filter = new ColorMatrixColorFilter(matrix);
                    Thumb.SetColorFilter(filter);
                    TextPaint.SetColorFilter(filter);
                    DividerPaint.SetColorFilter(filter);
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    {
                        ProgressTintList = Android.Content.Res.ColorStateList.ValueOf(DisabledColor);
                    }
                    else
                    {
                        GetProgressDrawable().SetColorFilter(DisabledColor, PorterDuff.Mode.SrcIn);
                    }
                }
                Invalidate();
            }
        }

        private Drawable GetProgressDrawable()
        {
            // Expects the progress drawable set in Initialize to be a LayerDrawable with a layer
            // whose id is the Android background id.
            return (ProgressDrawable as LayerDrawable).FindDrawableByLayerId(global::Android.Resource.Id.Background);
        }

        public string StartText { get; set; }
        public string CenterText { get; set; }
        public string EndText { get; set; }


        public ConfigType ConfigType
        {
            get; set;
        }

        public string Name
        {
            get { return NameInscription; }
            set
            {
                NameInscription = value;
                Invalidate();
            }
        }

        public HorizontalSeekBar(Context context) : base(context)
        {
            Initialize(null);
        }

        public HorizontalSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public HorizontalSeekBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(attrs);
        }

        /// <summary>
        /// Without XML attributes the track colors default to blue and gray. The text paint is set
        /// up before FontHeight is read anywhere. The thumb is mutated so the filters from Enable
        /// affect only this view's copy of the drawable.
        /// </summary>
        private void Initialize(IAttributeSet attrs)
        {
            if (attrs != null)
            {
                GetAttrsFromXml(attrs);
            }
            else
            {
                EnabledColor = Color.Blue;
                DisabledColor = Color.Gray;
            }

            InitializePaddings();
            InitializeTextPaint();
            InitializeDividerPaint();

            TextBounds = new Rect();

            this.ProgressDrawable = ContextCompat.GetDrawable(Context, Resource.Drawable.HorizontalSeekbar);
            SetThumb(ContextCompat.GetDrawable(Context, Resource.Drawable.SeekbarThumb));
            ProgressChanged += OnProgressChanged;

            NameInscription = string.Empty;  
            TitleColor = new Color(ContextCompat.GetColor(Context, Resource.Color.GrayThirdShadeTextLight));
            ProgressInscriptionColor = new Color(ContextCompat.GetColor(Context, Resource.Color.SelderexBlue));
            ProgressInscriptionColorDeactivated = new Color(ContextCompat.GetColor(Context, Resource.Color.GreyTranspDark));

            impulseIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Impulseicon);

            FixedValues = new List<T>();

            Thumb.Mutate();
        }

        private void InitializePaddings()
        {
            TopPadding = Resources.GetDimensionPixelSize(Resource.Dimension.general_seekbar_label_over_it_top_padding);
            StartEndPadding = SeparatorHeight = Resources.GetDimensionPixelSize(Resource.Dimension.general_seekbar_horizontal_padding);

            int bottom = Resources.GetDimensionPixelSize(Resource.Dimension.general_seekbar_label_under_it_bottom_padding);
            SetPadding(StartEndPadding, TopPadding, StartEndPadding, bottom);

            SeparatorTopMargin = TopPadding + Resources.GetDimensionPixelSize(Resource.Dimension.general_seekbar_label_under_it_bottom_padding);
        }

        private void InitializeTextPaint()
        {
            TextPaint = new Paint();
            TextPaint.SetStyle(Paint.Style.FillAndStroke);
            TextPaint.TextAlign = Paint.Align.Left;
            TextPaint.TextSize = Resources.GetDimensionPixelSize(Resource.Dimension.general_normal_and_progress_text_size);
            TextPaint.FakeBoldText = true;

            FontManager.ApplyTypeface(TextPaint, Context, "HELVETICANEUELTPRO-HVCN.OTF");
            TextPaint.AntiAlias = true;

            Paint.FontMetrics metrics = TextPaint.GetFontMetrics();
            // Ascent is negative, so this is the full glyph height; an ascent of -30.2 and a
            // descent of 7.9 give 38.1, rounded up to 39.
            FontHeight = (float)Math.Ceiling(metrics.Descent - metrics.Ascent);
        }

        private void InitializeDividerPaint()
        {
            DividerPaint = new Paint();
            DividerPaint.SetStyle(Paint.Style.FillAndStroke);
            DividerPaint.Color = new Color(ContextCompat.GetColor(Context, Resource.Color.SelderexBlue));
            DividerPaint.StrokeWidth = Resources.GetDimensionPixelSize(Resource.Dimension.general_shadow_bottom);
        }

        private void GetAttrsFromXml(IAttributeSet attrs)
        {
            TypedArray a = Context.ObtainStyledAttributes(attrs, Resource.Styleable.HorizontalSeekBar);

            try
            {
                EnabledColor = a.GetColor(Resource.Styleable.HorizontalSeekBar_seekbar_color_when_enabled, (int)Color.Blue);
                DisabledColor = a.GetColor(Resource.Styleable.HorizontalSeekBar_seekbar_color_when_disabled, (int)Color.Gray);
            }
            finally
            {
                a.Recycle();
            }
        }

        /// <summary>
        /// The title sits at x 0 on the first line; value labels use a second baseline two font
        /// heights plus 4dp down. Every fixed label is drawn gray first, then the current value's
        /// label in the highlight color, so a selected fixed value is repainted over its gray copy.
        /// </summary>
        private void DrawNameAndProgress(Canvas canvas)
        {
            if (!DrawProgressOverThumb)
                return;

            TextPaint.Color = TitleColor;
            canvas.DrawText(Name, 0, FontHeight, TextPaint);

            if (LocalizedValues == null)
                return;

            TextPaint.Color = ProgressInscriptionColorDeactivated;
            float centerText = 0;

            float spaceToTop = FontHeight * 2 + (int)(4 * global::Android.Content.Res.Resources.System.DisplayMetrics.Density); //4 for the space between seekbar and progress text

            foreach (SliderItem<T> item in LocalizedValues.Where(v => v.IsFixed).ToList())
            {
                canvas.DrawText(item.LocalizedValue, item.StartPosition, spaceToTop, TextPaint);
            }


            bool showImpulseIcon = false;

            SliderItem<T> localizedItem = GetLocalizedItem();
            string progressInscription = localizedItem.LocalizedValue;

            if (typeof(T) == typeof(Time))
            {
                Time castedValue = (Time)Convert.ChangeType(localizedItem.Value, typeof(Time));
                switch (castedValue)
                {
                    case Time.Impulse:
                    case Time.Impulse20s:
                    case Time.Impulse60s:
                        showImpulseIcon = true;
                        break;
                }
            }

            TextPaint.GetTextBounds(progressInscription, 0, progressInscription.Length, TextBounds);

            // The icon is 1.2 font heights tall and 1.471 times as wide as it is tall; with
            // FontHeight 39 that is 47 by 69 px.
            int iconHeight = (int)Math.Round(FontHeight * 1.2);
            int iconWidth = (int)(iconHeight * 1.471);
            int marginBetween = (int)(2 * global::Android.Content.Res.Resources.System.DisplayMetrics.Density);

            int textWidth = TextBounds.Right - TextBounds.Left;
            
            if(showImpulseIcon)
            {
                textWidth = textWidth == 0 ? iconWidth : textWidth + iconWidth + marginBetween;
            }

            // Centers the label on the thumb: Width 1000, padding 50 on each side, Progress 50 of
            // Max 100 and a 100 px label give 0.5 times 900 plus 50 minus 50, which is 450.
            float centerForProgressTextAround = ((float)Progress / Max) * (Width - PaddingStart - PaddingEnd) + PaddingStart - textWidth / 2f;
            // A start at or below 0 leaves the label at x 0; a label that would pass Width minus
            // PaddingEnd is shifted left so it ends there.
            if (centerForProgressTextAround > 0)
            {
                centerText = centerForProgressTextAround + textWidth > Width - PaddingEnd ? Width - PaddingEnd - textWidth : centerForProgressTextAround;

            }

            if (localizedItem.IsFixed)
            {
                centerText = localizedItem.StartPosition;
            }

            //Overwrite the text painted in light gray above
            TextPaint.Color = ProgressInscriptionColor;

            if (showImpulseIcon)
            {
                // With a label, the icon starts one icon width to the right of the label start;
                // vertically it begins 2dp below the first text line.
                float xStartCoords = string.IsNullOrEmpty(progressInscription) ? centerText : centerText + iconWidth;
                Rect src = new Rect(0, 0, impulseIcon.Width, impulseIcon.Height);
                Rect dest = new Rect((int)Math.Round(xStartCoords), (int)Math.Round(FontHeight + marginBetween), (int)Math.Round(xStartCoords + iconWidth), (int)Math.Round(FontHeight + marginBetween + iconHeight));

                canvas.DrawText(progressInscription, centerText, spaceToTop, TextPaint);
                canvas.DrawBitmap(impulseIcon, src, dest, null);

            }
            else
            {
                canvas.DrawText(progressInscription, centerText, spaceToTop, TextPaint);
            }
        }

        /// <summary>
        /// All three texts share the baseline at two font heights: the start text at x 0, the
        /// center text around half the width using integer halves, and the end text flush with the
        /// right edge. The paint color is reset to TitleColor afterwards.
        /// </summary>
        private void DrawStartCenterEndText(Canvas canvas)
        {
            TextPaint.Color = ProgressInscriptionColor;

            if (StartText != null)
            {
                canvas.DrawText(StartText, 0, FontHeight * 2, TextPaint);
            }

            if (CenterText != null)
            {
                TextPaint.GetTextBounds(CenterText, 0, CenterText.Length, TextBounds);
                canvas.DrawText(CenterText, (float)(Width / 2 - TextBounds.Width() / 2), FontHeight * 2, TextPaint);
            }

            if (EndText != null)
            {
                TextPaint.GetTextBounds(EndText, 0, EndText.Length, TextBounds);
                canvas.DrawText(EndText, Width - TextBounds.Width(), FontHeight * 2, TextPaint);
            }


            TextPaint.Color = TitleColor;
        }

        /// <summary>
        /// Thumb x is PaddingLeft plus available times Progress divided by Max, with integer
        /// division; 900 px, Progress 37, Max 100 and padding 50 give 383. The first item whose
        /// inclusive range holds that x wins; if none does, the first item is returned, so
        /// LocalizedValues must not be empty.
        /// </summary>
        private SliderItem<T> GetLocalizedItem()
        {
            int available = Width - PaddingLeft - PaddingRight;
            int thumbPos = (int)Math.Round(PaddingLeft + (double)(available * Progress / Max));

            SliderItem<T> currentItem = LocalizedValues.FirstOrDefault(v => thumbPos >= v.StartPosition && !(thumbPos > v.EndPosition));

            if (currentItem != null)
                return currentItem;

            return LocalizedValues.First();
        }

        /// <summary>
        /// Scales the slot midpoint, measured from PaddingLeft, to Max. For slot 350 to 649,
        /// padding 50, Max 100 and available 900: 300 plus 149 is 449, times 100 over 900 is 49.9,
        /// rounded to 50. Nothing happens before the items exist or if the value has no item.
        /// </summary>
        private void UpdateProgress()
        {
            SliderItem<T> item = LocalizedValues?.FirstOrDefault(i => i.Value.Equals(currentValue));
            if (item == null) return;

            int available = Width - PaddingLeft - PaddingRight;
            Progress = (int)Math.Round((double)(Max * (item.StartPosition - PaddingLeft + (item.EndPosition - item.StartPosition) / 2)) / available);
        }

        /// <summary>
        /// Only user drags change currentValue. Writing Progress in UpdateProgress also raises this
        /// event; ignoring it keeps the assigned value instead of re-deriving it from the rounded
        /// thumb position.
        /// </summary>
        private void OnProgressChanged(object sender, SeekBar.ProgressChangedEventArgs args)
        {
            if (args.FromUser)
            {
                currentValue = GetLocalizedItem().Value;
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            DrawNameAndProgress(canvas);
            DrawStartCenterEndText(canvas);

            base.OnDraw(canvas);
        }



        /// <summary>
        /// The base class still handles the touch; it is reported as consumed only while the
        /// control is enabled.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);
            return Enable;
        }

        /// <summary>
        /// UpdateProgress reads the slot ranges, so they are rebuilt for the new width first.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            CalculateLabelPositions();
            UpdateProgress();
        }

        /// <summary>
        /// Fixed items take their TextWidth, and the rest of the padded width is split evenly among
        /// the others by integer division. Slots run left to right from PaddingLeft, each ending
        /// one pixel before the next begins. For example, 900 px with one 120 px fixed label and
        /// four others gives 195 px each. At least one value must be non-fixed, because the share
        /// divides by their count.
        /// </summary>
        private void CalculateLabelPositions()
        {
            if (LocalizedValues == null)
                return;

            int available = Width - PaddingLeft - PaddingRight;

            int totalWidth = available;
            foreach (SliderItem<T> item in LocalizedValues)
            {
                if (item.IsFixed)
                {
                    totalWidth -= item.TextWidth;
                }
            }

            int pos = PaddingLeft;
            int fixedCount = LocalizedValues.Count(v => v.IsFixed);
            int width = totalWidth / (LocalizedValues.Count - fixedCount);
            foreach (SliderItem<T> item in LocalizedValues)
            {
                item.StartPosition = pos;
                if (item.IsFixed)
                {
                    pos += item.TextWidth;
                }
                else
                {
                    pos += width;
                }
                item.EndPosition = pos - 1;
            }

            // The last slot is stretched to the end of the track, so pixels lost to integer
            // division still map to a value.
            LocalizedValues.Last().EndPosition = available + PaddingLeft;
        }
    }
}
