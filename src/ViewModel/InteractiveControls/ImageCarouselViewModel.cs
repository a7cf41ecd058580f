/*
 * Drives a single image that the user clicks through. The constructor sets the current index, the
 * number of positions and which image family to show. Each run of the shift command advances the
 * index and wraps at that count. Img picks a family helper from the carousel type, and the helper
 * picks an image from the index, so the count passed in decides which helper cases can be reached.
 * After each shift the bound image is refreshed before the new index is reported to listeners.
 */
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// ViewModel for the image carousel
    /// </summary>
    public class ImageCarouselViewModel : BaseInteracviteControlViewModel
    {
        /// <summary>
        /// Raised after each shift, carrying Key "Value" and the new index as Value.
        /// </summary>
        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        /// <summary>
        /// Neither override changes state here; the index moves only through
        /// OnShiftImageCommandMethod.
        /// </summary>
        public override void ResetProperties()
        {
        }

        public override void Refresh(params InteractiveControlProperty[] property)
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="value">current image index</param>
        /// <param name="max">number of images</param>
        /// <param name="type">kind of images shown</param>
        public ImageCarouselViewModel(int value, int max, ImageCarouselType type)
        {
            // The starting index is kept as given and is not wrapped by _max until the first
            // shift. Before that, Img uses the raw value, so an index past the helper's cases
            // shows no image. Example: value 10 with max 3 shows null, and the first shift gives
            // 11 % 3 = 2.
            _value = value;
            _max = max;
            _type = type;
        }

        private RelayCommand _onShiftImage;
        public RelayCommand OnShiftImageCommand
        {
            get
            {
                // Created on first read and registered once in the inherited Commands collection.
                // Later reads return the same instance, so the view always binds to one command
                // object.
                if (_onShiftImage == null)
                {
                    _onShiftImage = new RelayCommand(OnShiftImageCommandMethod);
                    this.Commands.Add(_onShiftImage);
                }
                return _onShiftImage;
            }
        }

        /// <summary>
        /// The parameter is ignored. The field is incremented in place, then replaced by the
        /// remainder. With _max 3 the index runs 0, 1, 2, 0, and _max 1 keeps it at 0. _max must be
        /// positive, because 0 makes the remainder throw DivideByZeroException.
        /// </summary>
        public void OnShiftImageCommandMethod(object prop)
        {
            _value = ++_value % _max;

            // The property-change notice for Img goes out before the control event, so the picture
            // is refreshed before listeners react to the new index.
            OnPropertyChanged(() => Img);
            OnControlPropertyChanged(new InteractiveControlProperty{Key="Value", Value=_value});
        }

        /// <summary>
        /// Nothing is cached: every read looks the image up again from the current _type and
        /// _value, so only the change notice after a shift makes the view show the new picture.
        /// </summary>
        public ImageSource Img
        {
            get
            {
                ImageSource source = null;
                
                // Any ImageCarouselType value without a case here leaves the image null, whatever
                // the index.
                switch (_type)
                {
                    case ImageCarouselType.Bearbeitungen_Bohrlocher:
                        source = BearbeitungenBohrlocher();
                        break;
                    case ImageCarouselType.Bearbeitungen_Lochreihen:
                        source = BearbeitungenLochreihen();
                        break;
                    case ImageCarouselType.Bearbeitungen_Nut:
                        source = BearbeitungenNut();
                        break;
                    case ImageCarouselType.Richtung_Lochreihen:
                        source = BearbeitungenRichtungLochreihen();
                        break;
                    case ImageCarouselType.Richtung_Nut:
                        source = BearbeitungenRichtungNut();
                        break;
                    case ImageCarouselType.Endform:
                        source = BearbeitungenEndformNut();
                        break;
                    case ImageCarouselType.KategorieKMS:
                        source = ImageKmsKategorie();
                        break;
                }

                return source;
            }
        }

        
        /// <summary>
        /// Indexes 0 to 23 each map to a category image. Indexes 0 and 10 share one picture, as do
        /// 2 and 3, so each pair looks the same while still reporting different indexes. Any other
        /// index returns null.
        /// </summary>
        private ImageSource ImageKmsKategorie()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PANEL);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FILLER);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FIXEDSHELF);
                    break;
                case 3:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FIXEDSHELF);
                    break;
                case 4:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.SIDE);
                    break;
                case 5:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.TOPVALANCE);
                    break;
                case 6:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.LIGHTVALENCE);
                    break;
                case 7:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.ADDERPANEL);
                    break;
                case 8:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PARTITION);
                    break;
                case 9:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.WORKSURFACE);
                    break;
                case 10:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PANEL);
                    break;
                case 11:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.BACK);
                    break;
                case 12:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAWERFRONT);
                    break;
                case 13:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAWERBOTTOM);
                    break;
                case 14:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAWERBOXSIDE);
                    break;
                case 15:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAWERBACK);
                    break;
                case 16:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAWERFRONT2);
                    break;
                case 17:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.TOEKICK);
                    break;
                case 18:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.BASEFRONT);
                    break;
                case 19:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.BASEBACK);
                    break;
                case 20:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.BASESIDE);
                    break;
                case 21:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.RAIL);
                    break;
                case 22:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DOOR);
                    break;
                case 23:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.BOTTOMSHELF);
                    break;
            }

            return source;
        }

        /// <summary>
        /// Indexes 0 and 1 return the same image and 2 returns another. Anything else returns null,
        /// so a carousel of this type shows a blank position for every index from 3 up to _max
        /// minus 1.
        /// </summary>
        private ImageSource BearbeitungenEndformNut()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_CONTOUR_EDGE);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_CONTOUR_EDGE);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_CONTOUR_ROUND);
                    break;
            }

            return source;
        }

        /// <summary>
        /// Three positions: indexes 0, 1 and 2 pick the XY, X and Y images in that order. Any other
        /// index gives null.
        /// </summary>
        private ImageSource BearbeitungenRichtungNut()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_DIR_XY);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_DIR_X);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_DIR_Y);
                    break;
            }

            return source;
        }

        /// <summary>
        /// Uses the same 0 to 2 order as BearbeitungenRichtungNut, but draws from the
        /// MACHINING_DRILLMULTI_DIR images.
        /// </summary>
        private ImageSource BearbeitungenRichtungLochreihen()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_DIR_XY);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_DIR_X);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_DIR_Y);
                    break;
            }

            return source;
        }

        /// <summary>
        /// Seven positions, 0 to 6, in the order TOP, BOT, HXP, HXN, HYP, HYN, UNI. The two
        /// drilling helpers below follow the same order, so one index means the same slot in all
        /// three families.
        /// </summary>
        private ImageSource BearbeitungenNut()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_TOP);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_BOT);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_HXP);
                    break;
                case 3:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_HXN);
                    break;
                case 4:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_HYP);
                    break;
                case 5:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_HYN);
                    break;
                case 6:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_MILL_OR_UNI);
                    break;
            }

            return source;
        }

        /// <summary>
        /// Uses the same seven-slot order for the MACHINING_DRILLSINGLE images. An index of 7 or
        /// higher, or a negative one, returns null.
        /// </summary>
        private ImageSource BearbeitungenBohrlocher()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_TOP);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_BOT);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_HXP);
                    break;
                case 3:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_HXN);
                    break;
                case 4:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_HYP);
                    break;
                case 5:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_HYN);
                    break;
                case 6:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLSINGLE_OR_UNI);
                    break;
            }

            return source;
            
        }

        /// <summary>
        /// Uses the same seven-slot order for the MACHINING_DRILLMULTI images, with null for any
        /// index outside 0 to 6.
        /// </summary>
        private ImageSource BearbeitungenLochreihen()
        {
            ImageSource source = null;

            switch (_value)
            {
                case 0:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_TOP);
                    break;
                case 1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_BOT);
                    break;
                case 2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_HXP);
                    break;
                case 3:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_HXN);
                    break;
                case 4:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_HYP);
                    break;
                case 5:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_HYN);
                    break;
                case 6:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MACHINING_DRILLMULTI_OR_UNI);
                    break;
            }

            return source;
            
        }

        /// <summary>
        /// _max is the wrap count for the index, _value is the current index shared by every
        /// helper, and _type is the family chosen once in the constructor. ResetProperties resets
        /// none of them.
        /// </summary>
        private int _max;
        private int _value;
        private ImageCarouselType _type;
    }
}
