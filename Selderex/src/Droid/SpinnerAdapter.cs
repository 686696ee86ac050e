/*
 * Supplies the spinner's rows from a string array and gives the first, last and middle rows
 * different layouts. Items are handed out wrapped as Java strings for the Android adapter API.
 * GetData reads them back as .NET strings, and SelderexSpinner uses these for its text and
 * selection event.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Selderex.Droid
{
	public class SpinnerAdapter : BaseAdapter
	{
		readonly Context Context;
		readonly LayoutInflater LayoutInflater;

		private string[] data;

		public override int Count { get { return Data.Length; } }
		public string[] Data {
			get => data;
			set
			{
				data = value;
				// Assigning Data notifies any attached list to refresh.
				NotifyDataSetChanged();
			}
		}

		public SpinnerAdapter(Context context, string[] data)
		{
			Context = context;
			Data = data;
			LayoutInflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new Java.Lang.String(Data[position]);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;

			// Position 0 always takes the first layout, even when it is also the last. With three
			// items, rows 0, 1 and 2 get the first, middle and last layouts.
			view = (position == 0) ? GetFirstView(parent) : (position == Data.Length - 1) ? GetLastView(parent) : GetMiddleView(parent);

			GetViewHolder(view).Label.Text = GetData(position);

			return view;
		}

		public string GetData(int position)
		{
			return GetItem(position).ToString();
		}

		public int GetPositionByData(string data)
		{
			for (int i = 0; i < Data.Length; i++)
			{
				if (Data[i].Equals(data))
					return i;
			}

			// A missing or null value maps to position 0.
			return 0;
		}

		View GetFirstView(ViewGroup parent) { return LayoutInflater.Inflate(Resource.Layout.item_spinner_first, parent, false); }
		View GetLastView(ViewGroup parent) { return LayoutInflater.Inflate(Resource.Layout.item_spinner_last, parent, false); }
		View GetMiddleView(ViewGroup parent) { return LayoutInflater.Inflate(Resource.Layout.item_spinner_middle, parent, false); }

		SpinnerViewHolder GetViewHolder(View view)
		{
			// The label lookup is kept in the view's Tag so later calls on the same view reuse it.
			var holder = view.Tag as SpinnerViewHolder;
			if (holder == null)
			{
				holder = new SpinnerViewHolder();
				holder.Label = view.FindViewById<TextView>(Resource.Id.text);
				view.Tag = holder;
			}

			return holder;
		}
	}

	public class SpinnerViewHolder : Java.Lang.Object
	{
		public TextView Label { get; set; }
	}
}
