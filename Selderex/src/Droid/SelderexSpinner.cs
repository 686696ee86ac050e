/*
 * A drop-down selector drawn as a text view with a box-and-arrow drawable at its end. Clicking it
 * opens a PopupWindow holding a ListView fed by a SpinnerAdapter. The drawables and popup are
 * rebuilt on every size change because they use the measured width and height. The box colour
 * tracks the Enabled, Disabled, Expanding and Collapsing states. Picking a row sets Text, closes
 * the popup and raises OnItemSelected with the row's string and the EnumValues entry at the same
 * position.
 */
using System;
using Android;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Exception = System.Exception;
using Object = Java.Lang.Object;


namespace Selderex.Droid
{
	public class SelderexSpinner : TypefaceTextView
	{
		public bool Clickable
		{
			get => base.Clickable;
			set
			{
				// Before the first size change Box is null, so only the base value changes;
				// OnSizeChanged reapplies the state later.
				AlterDrawablesState( value ? State.Enabled : State.Disabled);
				base.Clickable = value;
			}
		}

		public new string Text
		{
			get => base.Text;
			set
			{
				currentItem = value;
				// DefaultText is put in front as a label. For example, DefaultText "Mode" and
				// value "Auto" give "Mode: Auto", while CurrentItem keeps just "Auto".
				base.Text = string.IsNullOrEmpty(DefaultText) ? value : DefaultText + ": " + value;
			}
		}

		public string CurrentItem
		{
			get => currentItem;
			set
			{
				Text = value;
				// The adapter must be a SpinnerAdapter; a value not in its data maps to position
				// 0.
				int position = ((SpinnerAdapter)ListView.Adapter).GetPositionByData(value);
				OnItemSelected?.Invoke(this, new SpinnerSelectedItemEventArgs(value, EnumValues?[position] ));
			}
		}
		public object CurrentEnum
		{
			get
			{
				int position = ((SpinnerAdapter)ListView.Adapter).GetPositionByData(CurrentItem);
				return EnumValues[position];
			}
		}

		public string DefaultText
		{
			get => defText;
			set => defText = value;
		}

		public BaseAdapter Adapter
		{
			get => adapter;
			set
			{
				adapter = value;
				// The first adapter creates the ListView and hooks item clicks. Later adapters
				// only replace the list's adapter, so the click handler is attached once.
				if(ListView != null) ListView.Adapter = adapter;
				else
				{
					ListView = new ListView(Context) {Divider = null, ItemsCanFocus = true, Adapter = adapter};
					ListView.ItemClick += OnListItemClick;
				}
			}
		}

		public object[] EnumValues { get; set; }

		/// <summary>
		/// Starts with an empty handler, so OnListItemClick can raise the event without a null
		/// check.
		/// </summary>
		public event EventHandler<SpinnerSelectedItemEventArgs> OnItemSelected = (e, h) => {};

		private string currentItem;
		private string defText;

		private BaseAdapter adapter;
		private GradientDrawable Box;
		private BitmapDrawable Arrow;
		private PopupWindow Popup;
		private ListView ListView;

		private Color LightBlue;
		private Color DeepBlue;
		private Color Grey;

		private int CornerWidth;
		private int PopupWindowHeight;

		public SelderexSpinner(Context context) : base(context) => Initialize(null);
		public SelderexSpinner(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(attrs);
		public SelderexSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) => Initialize(attrs);

		void Initialize(IAttributeSet attrs)
		{
			if (attrs != null) InitAttrsFromXml(attrs);

			Background = ContextCompat.GetDrawable(Context, Resource.Drawable.spinner_background);

			LightBlue = new Color(ContextCompat.GetColor(Context, Resource.Color.spinner_light));
			DeepBlue = new Color(ContextCompat.GetColor(Context, Resource.Color.spinner_deep));
			Grey = new Color(ContextCompat.GetColor(Context, Resource.Color.grey));

			CornerWidth = Resources.GetDimensionPixelSize(Resource.Dimension.spinner_corner);

			Click += OnClick;
		}

		void InitializeDrawables()
		{
			// Mutate gives this view its own drawable state, so the colour changes below leave
			// other users of the resource alone; layer 0 is the box and layer 1 the arrow.
			var layer = ResourcesCompat.GetDrawable(Resources, Resource.Drawable.spinner_drawable, null).Mutate() as LayerDrawable;

			Box = layer.GetDrawable(0) as GradientDrawable;
			Arrow = layer.GetDrawable(1) as BitmapDrawable;

			// A Height by Height square, placed on the end side by the relative compound-drawable
			// call.
			layer.SetBounds(0, 0, Height, Height);
			SetCompoundDrawablesRelative(null, null, layer, null);
		}

		void InitializeDropDownList()
		{
			Popup = new PopupWindow(Context)
			{
				Width = Width,
				Height = PopupWindowHeight,
				Focusable = true,
				OutsideTouchable = true
			};

			Popup.SetBackgroundDrawable(ResourcesCompat.GetDrawable(Resources, Resource.Drawable.popupwindow_background, null));
			// The popup takes whichever ListView exists now, so Adapter must be set before the
			// view is first sized for the list to appear.
			Popup.ContentView = ListView;
			Popup.DismissEvent += OnPopupDismissed;
		}

		void InitAttrsFromXml(IAttributeSet attrs)
		{
			var a = Context.ObtainStyledAttributes(attrs, Resource.Styleable.SelderexSpinner);

			try
			{
				PopupWindowHeight = (int)a.GetDimension(Resource.Styleable.SelderexSpinner_popupwindow_height, ViewGroup.LayoutParams.WrapContent);
			}
			finally
			{
				a.Recycle();
			}
		}

		enum State { Enabled, Disabled, Expanding, Collapsing }

		void AlterDrawablesState(State state)
		{
			if (Box == null)
				return;

			switch (state)
			{
				case State.Enabled:
				case State.Collapsing:

					Box.SetColor(DeepBlue);
					Box.SetStroke(CornerWidth, DeepBlue);
					((GradientDrawable)Background).SetStroke(CornerWidth, DeepBlue);

					// Removing before adding keeps exactly one OnClick handler, however often this
					// state is applied.
					Click -= OnClick;
					Click += OnClick;

					break;

				case State.Disabled:

					Box.SetColor(Grey);
					Box.SetStroke(CornerWidth, Grey);
					((GradientDrawable)Background).SetStroke(CornerWidth, Grey);

					Click -= OnClick;

					break;

				// Only the box turns light blue while open; the background border keeps its
				// colour.
				case State.Expanding:

					Box.SetColor(LightBlue);
					Box.SetStroke(CornerWidth, LightBlue);
					
					break;
			}
		}

		void OnClick(object sender, EventArgs args)
		{
			AlterDrawablesState(State.Expanding);
			Popup.ShowAsDropDown(this);
		}

		void OnListItemClick(object sender, AdapterView.ItemClickEventArgs args)
		{
			int position = args.Position;
			Text = ((SpinnerAdapter)ListView.Adapter).GetItem(position).ToString();
			Popup.Dismiss();
			string data = ((SpinnerAdapter)ListView.Adapter).GetData(position);
			OnItemSelected(this, new SpinnerSelectedItemEventArgs(data, EnumValues?[position]));
			
		}

		void OnPopupDismissed(object sender, EventArgs args)
		{
			AlterDrawablesState(State.Collapsing);
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			InitializeDrawables();
			InitializeDropDownList();

			int textIndentation = Resources.GetDimensionPixelSize(Resource.Dimension.text_indentation);
			SetPadding(textIndentation, textIndentation, 0, textIndentation);

			// Reassigning Clickable reapplies the enabled or disabled colours to the newly created
			// Box.
			Clickable = Clickable;
		}
	}

	public class SpinnerSelectedItemEventArgs : EventArgs
	{
		public string Item { get; }
		public object EnumValue { get; }

		public SpinnerSelectedItemEventArgs(string item, object enumValue)
		{
			Item = item;
			EnumValue = enumValue;
		}
	}
}
