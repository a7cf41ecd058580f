// Stand-in for WPFFramework.HelperClassen.ResourceHelper: the framework's art is not here, so every resource gives one blank placeholder image.
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFFramework.HelperClassen
{
    public static class ResourceHelper
    {
        private static ImageSource _placeholder;

        /// <summary>The image of an ImageResources name: a blank (transparent) 16x16 placeholder for every name.</summary>
        public static ImageSource GetImageSourceFromConstantResource(string resourceName)
        {
            if (_placeholder == null)
            {
                var pixels = new byte[16 * 16 * 4];
                var bitmap = BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, pixels, 16 * 4);
                bitmap.Freeze();
                _placeholder = bitmap;
            }

            return _placeholder;
        }
    }
}
