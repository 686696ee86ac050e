/*
 * Holds the name, image and colored background views of one product row. It fills them from a
 * ProductInfo and reports clicks on the row by raising ItemClick with its current adapter
 * position.
 */
namespace Selderex.Droid
{
    using System;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Selderex.Data;
    using Java.Lang;
    public class ProductViewHolder : RecyclerView.ViewHolder
    {
        public TextView Name { get; private set; }

        public ImageView Image { get; private set; }

        public LinearLayout Substrate { get; private set; }

        /// <summary>
        /// Starts with a no-op handler, so Invoke never runs on a null delegate.
        /// </summary>
        public event Action<int> ItemClick = (e) => { };

        public ProductViewHolder(View itemView) : base(itemView)
        {
            this.Name = itemView.FindViewById<TextView>(Resource.Id.name);
            this.Image = itemView.FindViewById<ImageView>(Resource.Id.image);
            this.Substrate = itemView.FindViewById<LinearLayout>(Resource.Id.substrate);

            itemView.Click += this.ItemView_Click;
        }

        public void Populate(ProductInfo product)
        {
            // The old drawable is disposed only after the new bitmap replaces it, so it is never
            // disposed while still on screen.
            var oldDrawable = this.Image.Drawable;
            var androidImage = AndroidExtensions.GetModelResourcesImage(Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance, product.TypNr.ToString(), 100);
            this.Image.SetImageBitmap(androidImage);
            oldDrawable?.Dispose();

            // Picks the product type name for the current language from the localized fields.
            var productTypeName = Localization.GetString(
                    product.TypeEng,
                    product.TypeGer,
                    product.TypeFre,
                    product.TypeFre,
                    product.TypeEng);

            this.Name.Text = productTypeName;
            this.Substrate.SetBackgroundColor(product.GetAndroidColor());
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void ItemView_Click(object sender, EventArgs e)
        {
            // AdapterPosition can be -1 while a data change is pending, and the subscriber must
            // check for that.
            this.ItemClick.Invoke(this.AdapterPosition);
        }
    }
}
