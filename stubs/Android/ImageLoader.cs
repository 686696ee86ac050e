// Plain stand-in of the Android host: the Universal Image Loader binding (only what the app calls).
using Android.Content;
using Android.Widget;

namespace Com.Nostra13.Universalimageloader.Core
{
    public sealed class ImageLoaderConfiguration : Java.Lang.Object { public static ImageLoaderConfiguration CreateDefault(Context context) => null; }

    public class ImageLoader : Java.Lang.Object
    {
        public static ImageLoader Instance { get; } = new ImageLoader();
        public void Init(ImageLoaderConfiguration configuration) { }
        public void DisplayImage(string uri, ImageView imageView) { }
    }
}
