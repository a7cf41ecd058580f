using System;
using System.IO;
using System.Windows.Media.Imaging;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.Services.Interactive.Helper
{
    /// <summary>
    /// Builds image controls from picture files, such as the photos of connectors.
    /// </summary>
    public class InteractiveImageHelper
    {
        /// <summary>
        /// The picture is loaded at once, so the file is not kept open. A missing file gives a
        /// control without image, which hides itself.
        /// </summary>
        public BaseInteracviteControlViewModel GetImageControl(string imagePath)
        {
            ImageControlViewModel control = new ImageControlViewModel();
            BitmapImage image = null;
            if (File.Exists(imagePath))
            {
                image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(Path.GetFullPath(imagePath));
                image.EndInit();
            }
            control.Refresh(new InteractiveControlProperty { Key = "IMAGE", Value = image });
            return control;
        }
    }
}
