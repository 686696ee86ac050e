/*
 * RecyclerView adapter that shows a list of ProductInfo in ProductViewHolder rows and raises
 * ItemClick with the product of the clicked row. The adapter subscribes to each holder's click
 * event while the holder is attached to the window and unsubscribes when it is detached.
 */
namespace Selderex.Droid
{
    using System.Collections.Generic;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Java.Lang;
    using System;

    public class ProductsAdapter : RecyclerView.Adapter
    {
        public event Action<ProductInfo> ItemClick = (e) => { };

        /// <summary>
        /// Zero while Data is null, so the adapter shows no rows until Data is set.
        /// </summary>
        public override int ItemCount => this.Data?.Count ?? 0;

        public List<ProductInfo> Data { get; set; }

        /// <summary>
        /// The cast holds because OnCreateViewHolder only creates ProductViewHolder instances.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ProductViewHolder).Populate(this.Data[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ProductViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.productCell, parent, false));
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
        }

        /// <summary>
        /// Paired with the unsubscribe on detach, so a recycled holder carries at most one
        /// subscription from this adapter.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            (holder as ProductViewHolder).ItemClick += OnItemClicked;
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            (holder as ProductViewHolder).ItemClick -= OnItemClicked;
            base.OnViewDetachedFromWindow(holder);
        }

        /// <summary>
        /// The position comes from the holder's AdapterPosition, so it indexes the list that is
        /// current when the click happens; it is -1 while a data change is pending.
        /// </summary>
        private void OnItemClicked(int position)
        {
            if (position < 0)
                return;
            this.ItemClick.Invoke(this.Data[position]);
        }
    }
}
