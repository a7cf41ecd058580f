/*
 * Drives a clickable start-point picture for an XY position. The constructor fixes whether the
 * control works in the lower band of codes 0 to 3 or the upper band 4 to 7. UpdateUIByUser turns a
 * user choice into a code in that band, and Img maps the code to one of four images. Each update
 * refreshes the bound image first, then reports the code to listeners through
 * OnControlPropertyChanged.
 */
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class BearbeitungXYPunktControlViewModel : BaseInteracviteControlViewModel
    {
        public BearbeitungXYPunktControlViewModel(int value)
        {
            _type = value;
            
            // Any start code above 3 puts the control in the upper band for its whole life,
            // because _offset is not changed anywhere after this.
            if(_type > 3)
            {
                _offset = 4;
            }
        }

        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        public ImageSource Img
        {
            get
            {
                ImageSource source = null;

                // Codes n and n+4 share an image, so both bands show the same four pictures. Codes
                // outside 0 to 7 return null.
                switch (_type)
                {
                    case 0:
                    case 4:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTXY_1);
                        break;
                    case 1:
                    case 5:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTXY_4);
                        break;
                    case 2:
                    case 6:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTXY_3);
                        break;
                    case 3:
                    case 7:
                        source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_STARTXY_2);
                        break;
                }

                return source;
            }
        }

        private int _type;
        private int _offset;

        public override void ResetProperties()
        {
        }

        public override void Refresh(params InteractiveControlProperty[] property)
        {
        }

        /// <summary>
        /// Example: built with 6, _offset is 4, so a choice of 1 stores and reports 5, which shows
        /// the same image as code 1.
        /// </summary>
        public void UpdateUIByUser(int type)
        {
            _type = type+_offset;
            OnPropertyChanged(() => Img);
            OnControlPropertyChanged(new InteractiveControlProperty { Key = "Value", Value = _type });
        }
    }
}
