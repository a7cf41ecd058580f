/*
 * Supplies the translated heading text for the profile collection grid.
 */
using imos.Data;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ProfileCollectionTranslateGridViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// Translated on every read, so the text follows the current translation.
        /// </summary>
        public string Name
        {
            get
            {
                return Translate(11575, "Profilhöhen");
            }
        }
        public ProfileCollectionTranslateGridViewModel()
        {

        }
    }
}
