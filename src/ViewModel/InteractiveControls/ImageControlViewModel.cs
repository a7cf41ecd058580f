/*
 * Shows an image passed in through Refresh and hides it when the image is null or its string form
 * contains a NO_IMAGE marker. Refresh picks the IMAGE entry out of the property list and assigns
 * it to Image, whose setter raises its own change notification and then derives ImageVisibility.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class ImageControlViewModel : BaseInteracviteControlViewModel
    {

        private bool _imageVisibility;

        private ImageSource _image;

        public bool ImageVisibility
        {
            get { return _imageVisibility; }
            set { SetProperty(ref _imageVisibility, value, () => ImageVisibility); }
        }

        public ImageSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
                OnPropertyChanged(() => Image);
                // Visibility is derived after every assignment, and the marker test ignores case,
                // so a null image and one whose ToString contains "no_image" are both hidden.
                if (_image == null)
                {
                    ImageVisibility = false;
                }
                else if (_image.ToString().IndexOf("NO_IMAGE", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ImageVisibility = false;
                }
                else
                {
                    ImageVisibility = true;
                }
            }
        }

        

        public override void ResetProperties() { }

        public override void Refresh(params InteractiveControlProperty[] propertyList)
        {
            if (propertyList != null)
            {
                foreach (InteractiveControlProperty property in propertyList)
                {
                    // The key match is exact and case-sensitive; a value that is not an
                    // ImageSource becomes null through the as cast and so hides the image.
                    if (string.Compare(property.Key, "IMAGE") == 0)
                    {
                        Image = property.Value as ImageSource;
                    }
                }
            }
        }
    }
}
