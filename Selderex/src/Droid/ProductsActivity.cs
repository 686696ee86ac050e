/*
 * Popup screen that lists products from ProductsRepository, filters them by search text and sets
 * the view model's SelectedProduct when a row is picked. OnCreate gets the models and builds the
 * recycler and search field. OnResume filters the list again using the text still shown, connects
 * the adapter's click event and scrolls to the current selection. Picking a row, the close button,
 * a gateway disconnect or FinishView all close the activity. OnDestroy unsubscribes the handlers
 * and disposes the views.
 */
namespace Selderex.Droid
{
    using System;
    using System.Linq;
    using Android.OS;
    using Android.Support.V7.Widget;
    using Android.Text;
    using Android.Widget;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Selderex.Data;
    using CommonServiceLocator;

    [Android.App.Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProductsActivity : PopupActivity, IProductsView
    {
        private ProductsRepository productRepo;
        private ProductsAdapter adapter;
        private PresetsModel presetsModel;

        private RecyclerView productsRecycler;
        private TextView productTitleText;
        private Button closeButton, resetButton;
        private EditText searchEditText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.presetsModel = ServiceLocator.Current.GetInstance<PresetsModel>();
            // Set before the search field exists, whose restored text may already raise TextChanged.
            this.productRepo = ServiceLocator.Current.GetInstance<ProductsRepository>();

            this.SetContentView(Resource.Layout.products);
            this.productTitleText = this.FindViewById<TextView>(Resource.Id.text);
            this.productTitleText.Text = Localization.Current.ProductsPageTitle;
            this.closeButton = this.FindViewById<Button>(Resource.Id.closeButton);
            this.closeButton.Click += this.CloseButton_Click;

            this.InitializeRecycler();
            this.InitializeSearch();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The repository is fetched again on every resume, and the list is then filtered from
            // it.
            this.productRepo = ServiceLocator.Current.GetInstance<ProductsRepository>();
            // The list is filtered by the search text still shown, and the adapter is told of it.
            this.OnSearchTextChanged(this.searchEditText, new TextChangedEventArgs(this.searchEditText.Text, 0, 0, 0));
            // Removed first, so a repeated resume keeps a single subscription.
            this.adapter.ItemClick -= this.OnItemSelected;
            this.adapter.ItemClick += this.OnItemSelected;

            // IndexOf returns the position of the selected product in the repository's product
            // list.
            this.productsRecycler.ScrollToPosition(this.productRepo.Products.IndexOf(this.ViewModel.SelectedProduct));
        }

        private void InitializeRecycler()
        {
            this.adapter = new ProductsAdapter();
            this.productsRecycler = this.FindViewById<RecyclerView>(Resource.Id.vRecyclerView);

            this.productsRecycler.SetLayoutManager(new LinearLayoutManager(this));
            this.productsRecycler.SetItemAnimator(new DefaultItemAnimator());
            this.productsRecycler.SetAdapter(this.adapter);
        }

        private void InitializeSearch()
        {
            this.searchEditText = this.FindViewById<EditText>(Resource.Id.edTextSearch);
            this.searchEditText.TextChanged += this.OnSearchTextChanged;

            this.resetButton = this.FindViewById<Button>(Resource.Id.reset);
            this.resetButton.Click += this.ResetButton_Click;
        }

        private void OnItemSelected(ProductInfo productInfo)
        {
            this.ViewModel.SelectedProduct = productInfo;
            this.Finish();
        }

        /// <summary>
        /// A product matches when its lower-cased localized name followed by its type number
        /// contains the lower-cased search text. Example: "Switch" with TypNr 12 gives "switch12",
        /// which matches "12", "itch" and "ch1". Empty text matches every product.
        /// </summary>
        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            var searchText = e.Text.ToString();
            var filteredProducts = this.productRepo.Products.Where(p =>
            {
                var name = Localization.GetString(
                    p.TypeEng,
                    p.TypeGer,
                    p.TypeFre,
                    p.TypeFre,
                    p.TypeEng);

                var nameAndIndex = name.ToLower() + p.TypNr.ToString();

                return nameAndIndex.Contains(searchText.ToLower());
            }).ToList();

            // The adapter gets a new list each time and redraws every row.
            this.adapter.Data = filteredProducts;
            this.adapter.NotifyDataSetChanged();
        }

        protected override void OnDestroy()
        {
            // The views are disposed and their handlers removed here, so none of them is used
            // after OnDestroy.
            this.productsRecycler.Dispose();
            this.adapter.Dispose();
            this.productTitleText.Dispose();
            this.closeButton.Click -= this.CloseButton_Click;
            this.closeButton.Dispose();
            this.resetButton.Click -= this.ResetButton_Click;
            this.resetButton.Dispose();
            this.searchEditText.TextChanged -= this.OnSearchTextChanged;
            this.searchEditText.Dispose();

            // Forces only a generation-0 collection.
            GC.Collect(0);

            base.OnDestroy();
        }

        public void OnGatewayDisconnected()
        {
            this.Finish();
        }

        public void FinishView()
        {
            this.Finish();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Finish();
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which fills the list again with every product.
            this.searchEditText.Text = string.Empty;
        }

        public Android.Content.Context ViewContext => this;
    }
}
