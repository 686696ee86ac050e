using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talralor.DotNETLibrary.Log;
using Newtonsoft.Json;
using Selderex.Data;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ProductsRepository
    {
        public ProductInfo GetDefaultProduct()
        {
            return Products.First(product => product.TypNr == 41751);
        }

        // Properties
        public List<ProductInfo> Products { get; set; }

        // Constructor for building the products list in-memory.
        private ProductsRepository()
        {
            Products = new List<ProductInfo>();
        }

        public void Add(ProductInfo productInfo)
        {
            if (productInfo != null)
            {
                Products.Add(productInfo);
            }
        }

        // Factory method for building repository instances 'from scratch'
        public static ProductsRepository CreateEmpty()
        {
            return new ProductsRepository();
        }

        // Factory method for loading repository instances, which are persisted as json files.
        public static ProductsRepository LoadOrCreate()
        {
            ProductsRepository productsRepository = null;
            try
            {
                productsRepository = JsonConvert.DeserializeObject<ProductsRepository>(ModelResources.GetJson("products.json"));
            }
            catch
            {
                productsRepository = new ProductsRepository();
            }
            return productsRepository;
        }

        // Persistence
        public void Save(string path)
        {
            string json = JsonConvert.SerializeObject(this);
            using (StreamWriter outputFile = new StreamWriter(path))
            {
                outputFile.WriteLine(json);
            }
        }
    }
}
