/*
 * Base for the long-part pages: Save, Save_As and DeleteItem do nothing and return false unless a
 * subclass overrides them, as each shown one does.
 */
namespace ElementManagerControl.ViewModel
{
    public abstract class ContentLangteileViewModel : ContentBaseItemViewModel
    {
        protected ContentLangteileViewModel()
        {

        }

        #region Overrides
        public override bool Save()
        {
            return false;
        }

        public override bool Save_As(string newName)
        {
            return false;
        }

        protected override bool DeleteItem(string itemName)
        {
            return false;
        }
        #endregion
    }
}
