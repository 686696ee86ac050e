/*
 * Immutable pair of product type and variant that identifies a product. Equality and hashing use
 * both parts, so two separately built instances with the same pair match, for example as
 * dictionary keys.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ProductId
    {
        public ProductId(ProductType type, ProductVariant variant)
        {
            Type = type;
            Variant = variant;
        }

        public override string ToString()
        {
            // A variant of None is left out, giving just the type name; otherwise the text is
            // type, " - ", variant.
            if (Variant == ProductVariant.None)
            {
                return this.Type.ToString();
            }
            else
            {
                return this.Type.ToString() + " - " + this.Variant.ToString();
            }
        }

        public ProductType Type { get; private set; }
        public ProductVariant Variant { get; private set; }

        public override bool Equals(object obj)
        {
            // The GetType match means an instance of a derived class never equals a plain
            // ProductId.
            return obj != null &&
                GetType() == obj.GetType() &&
                this.Type == ((ProductId)obj).Type &&
                this.Variant == ((ProductId)obj).Variant;
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode() ^ Variant.GetHashCode(); // XOR both hashcodes of product and variant.
        }
    }
}
