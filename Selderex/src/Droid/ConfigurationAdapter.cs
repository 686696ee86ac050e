/*
 * RecyclerView adapter over a list of settings: ItemCount is 0 while Data is null, and
 * ConfigurationViewHolder binds each row. The holder's position-based click events become events
 * that carry the settings at that position.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
	public class ConfigurationAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Starting with an empty delegate keeps the events non-null, so they can be raised with no
		/// subscriber.
		/// </summary>
		public event Action<SettingsBase> ItemClick = delegate { };
		public event Action<SettingsBase> ItemRemoveClick = delegate { };

		public override int ItemCount
		{
			get
			{
				if (Data != null)
					return Data.Count;
				else
					return 0;
			}
		}

		public List<SettingsBase> Data { get; set; }

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as ConfigurationViewHolder;
			viewHolder.Populate(position, Data[position]);
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
		{
			var viewHolder = new ConfigurationViewHolder(Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.config_item_layout, parent, false));

			// The position is looked up in Data when the click happens, so a replaced list yields
			// its current item.
			viewHolder.ItemClick += position => ItemClick(Data[position]);
			viewHolder.ItemRemoveClick += position => ItemRemoveClick(Data[position]);

			return viewHolder;
		}
	}
}
