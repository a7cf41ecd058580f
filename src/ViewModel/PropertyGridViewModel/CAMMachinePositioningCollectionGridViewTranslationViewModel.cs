/*
 * Supplies the header texts for the positioning grid's number, parameter and value columns; each
 * property passes a message number and a default text to Translate on every read.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMMachinePositioningCollectionGridViewTranslationViewModel : ViewModelBaseTranslate
    {
        #region Properties
        public string Nr
        {
            get { return Translate(6203, "Nr."); }
        }

        public string PositioningTypeLabel
        {
            get { return Translate(5972, "Positionierungsparameter"); }
        }

        public string PositioningValueLabel
        {
            get { return Translate(4573, "Parameterwert"); }
        }

        #endregion
    }
}
