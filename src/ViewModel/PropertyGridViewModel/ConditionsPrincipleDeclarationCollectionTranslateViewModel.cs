/*
 * Provides the translated headers for the principle declaration grid's parameter and name columns,
 * each looked up by message number with a default text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ConditionsPrincipleDeclarationCollectionTranslateViewModel : ViewModelBaseTranslate
    {
        #region Properties
        public string Parameter
        {
            get { return Translate(25914, "Parameter"); }
        }

        public string Name
        {
            get { return Translate(25915, "Name"); }
        }

        #endregion
    }
}
