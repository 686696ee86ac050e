using Android.Support.V7.Widget;
using System;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Support.V4.Content;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
	/// <summary>
	/// Row view for one saved configuration, showing its name, an alternating background and a
	/// remove button. Clicks report the holder's current adapter position through ItemClick or
	/// ItemRemoveClick, which ConfigurationAdapter turns into settings.
	/// </summary>
	public class ConfigurationViewHolder : RecyclerView.ViewHolder
	{
		public event Action<int> ItemClick = delegate { };
		public event Action<int> ItemRemoveClick = delegate { };

		public TextView Name { get; private set; }
		public FrameLayout Container { get; private set; }
		public Button Remove;

		readonly Color Blue;

		public ConfigurationViewHolder(View itemView) : base(itemView)
		{
			Name = itemView.FindViewById<TextView>(Resource.Id.config_name);
			Container = itemView.FindViewById<FrameLayout>(Resource.Id.imageConainer);
			itemView.Click += (s, e) => ItemClick(AdapterPosition);
			// Both the row and its frame_container raise ItemClick.
			itemView.FindViewById(Resource.Id.frame_container).Click += (s, e) => ItemClick(AdapterPosition);

			Remove = itemView.FindViewById<Button>(Resource.Id.remove_config);
			Remove.Click += (s, e) => ItemRemoveClick(AdapterPosition);

			Blue = new Color(ContextCompat.GetColor(itemView.Context, Resource.Color.colorPrimary));
		}

		public void Populate(int position, SettingsBase settings)
		{
			Name.Text = settings.Name;
			// Even positions get the primary color and odd ones white; for example, rows 0 and 2
			// are colored and row 1 is white.
			Container.SetBackgroundColor(position % 2 == 0 ? Blue : Color.White);
			// Hidden for built-in settings, so only entries saved as not built in offer removal.
			Remove.Visibility = settings.IsBuiltin ? ViewStates.Gone : ViewStates.Visible;
		}

	}
}
