/*
 * Backs a two-state picture for a Z start point. Img turns the stored code into one of two images.
 * UpdateUIByUser stores the user's code, refreshes the image binding and then reports the same
 * code through OnControlPropertyChanged.
 */
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class BearbeitungZPunktControlViewModel : BaseInteracviteControlViewModel
    {
        public BearbeitungZPunktControlViewModel(int value)
        {
            _type = value;
        }

        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        public ImageSource Img
        {
            get
            {
                ImageSource source = null;

                // Only codes 0 and 1 have images, so any other code, whether from the constructor
                // or from UpdateUIByUser, yields null.
                switch (_type)
                {
                    case 0:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTZ_1);
                        break;
                    case 1:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTZ_2);
                        break;
                }

                return source;
            }
        }

        private int _type;

        public override void ResetProperties()
        {
        }

        public override void Refresh(params InteractiveControlProperty[] property)
        {
        }

        /// <summary>
        /// The code is stored exactly as passed, so the value sent with the event matches the
        /// caller's argument.
        /// </summary>
        public void UpdateUIByUser(int type)
        {
            _type = type;
            OnPropertyChanged(() => Img);
            OnControlPropertyChanged(new InteractiveControlProperty { Key = "Value", Value = _type });
        }
    }
}
