/*
 * Backs a picture that steps through seven front-edge variants. Img maps the stored code 0 to 6 to
 * an image. Each UpdateUIByUser call advances the code by one and wraps after 6, then refreshes
 * the image binding and reports the new code through OnControlPropertyChanged. The constructor
 * only seeds the starting code, and ResetProperties and Refresh leave it untouched.
 */
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class VorderkanteControlViewModel : BaseInteracviteControlViewModel
    {
        public VorderkanteControlViewModel(int value)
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
                // seed above 6 is brought into range on the next click, for example 9 becomes 10 %
                // 7 = 3.
                switch (_type)
                {
                    case 0:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKANBEIDENSEITEN);
                        break;
                    case 1:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZWINKELHALBIERENDE);
                        break;
                    case 2:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGWINKELHALBIERENDE);
                        break;
                    case 3:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZKURZ);
                        break;
                    case 4:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGKURZ);
                        break;
                    case 5:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZLANG);
                        break;
                    case 6:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGLANG);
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
            // The field is pre-incremented and then overwritten by the remainder, so 6 turns into
            // 7 % 7 = 0 and the cycle restarts. Because C# keeps the sign of the left operand, a
            // negative seed counts up toward 0 instead of wrapping.
            _type = ++_type % 7;
            OnPropertyChanged(() => Img);

            // The image notice goes out before the event. With a non-negative seed, the value sent
            // from the first click on lies in 0 to 6.
            OnControlPropertyChanged(new InteractiveControlProperty { Key = "Value", Value = _type });
        }
    }
}
