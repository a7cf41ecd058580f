/*
 * Backs a picture that steps through seven back-edge variants. Img maps the stored code 0 to 6 to
 * an image. Each UpdateUIByUser call advances the code by one and wraps after 6, then refreshes
 * the image binding and reports the new code through OnControlPropertyChanged. The constructor
 * only seeds the starting code, and ResetProperties and Refresh leave it untouched.
 */
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    internal class HinterkanteControlViewModel : BaseInteracviteControlViewModel
    {
        public HinterkanteControlViewModel(int value)
        {
            _type = value;
        }

        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        public ImageSource Img
        {
            get
            {
                ImageSource source = null;

                // A code outside 0 to 6 can only come from the constructor and returns null. A
                // seed above 6 is brought into range by the modulo on the next click.
                switch (_type)
                {
                    case 0:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKANBEIDENSEITEN);
                        break;
                    case 1:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZWINKELHALBIERENDE);
                        break;
                    case 2:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGWINKELHALBIERENDE);
                        break;
                    case 3:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZKURZ);
                        break;
                    case 4:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGKURZ);
                        break;
                    case 5:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZLANG);
                        break;
                    case 6:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGLANG);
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

        public void UpdateUIByUser()
        {
            // The pre-increment writes the field before the modulo, and the result then overwrites
            // it. For example, 6 becomes 7 % 7 = 0, so the cycle is 0 to 6 and back to 0. C# keeps
            // the sign of the left operand, so a negative seed climbs toward 0 instead of
            // wrapping.
            _type = ++_type % 7;
            OnPropertyChanged(() => Img);

            // The image notice goes out before the event. With a non-negative seed, listeners
            // receive a code in 0 to 6 from the first click on.
            OnControlPropertyChanged(new InteractiveControlProperty { Key = "Value", Value = _type });
        }
    }
}
