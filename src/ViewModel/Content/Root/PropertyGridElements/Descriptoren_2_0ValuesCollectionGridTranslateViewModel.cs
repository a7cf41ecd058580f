/*
 * Supplies the localized column header texts (number, description, linear division) for the
 * descriptor values grid, each looked up by numeric text id with a German fallback.
 */
using WPFFramework.HelperClassen; 


namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements 
{
    public class Descriptoren_2_0ValuesCollectionGridTranslateViewModel : ViewModelBaseTranslate
    {
        #region Properties 
        public string HeaderNr { get { return Translate(12225, "Nr."); } }
        public string HeaderBeschreibung { get { return Translate(1220, "Beschreibung"); } }
        public string HeaderLineareTeilung { get { return Translate(5266, "Lineare Teilung"); } }

        #endregion
    }

}
