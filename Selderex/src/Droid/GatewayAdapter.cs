/*
 * Feeds a list of gateway view models to a RecyclerView. It inflates and binds GatewayViewHolder
 * rows and passes row clicks on, by adapter position, through ItemClick.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Selderex.Droid
{
    public class GatewayAdapter : RecyclerView.Adapter
    {
        private List<GatewayViewModel> DataField;

        /// <summary>
        /// Reports zero rows while no data has been assigned.
        /// </summary>
        public override int ItemCount => Data?.Count ?? 0;

        public List<GatewayViewModel> Data
        {
            get { return DataField; }
            set
            {
                DataField = value;
                // Assigning a new list redraws every row. Changes made inside the same list object
                // are not announced.
                NotifyDataSetChanged();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as GatewayViewHolder;
            viewHolder.Populate(Data[position].Gateway);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.ItemGateway, parent, false);
            var viewHolder = new GatewayViewHolder(itemView);
            // Subscribing with the event's current delegate copies its handlers at this moment.
            // Handlers added to ItemClick after a holder is created will not hear that holder's
            // clicks.
            viewHolder.ItemClick += ItemClick;

            return viewHolder;
        }

        /// <summary>
        /// The empty delegate means Invoke never meets a null event.
        /// </summary>
        public event Action<int> ItemClick = delegate { };
    }
}
