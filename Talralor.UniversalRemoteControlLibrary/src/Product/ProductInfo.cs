using System;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ProductInfo
    {
        public ProductType Type { get; set; }

        public int TypNr { get; set; }

        public string Group { get; set; }

        public string Color { get; set; }

        public string TypeGer { get; set; }

        public string TypeEng { get; set; }

        public string TypeFre { get; set; }

        public string UrlGer { get; set; }

        public string UrlEng { get; set; }
    }
}
