using imos.Data.Model.Organizer;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    /// <summary>
    /// Expander with the discount list of a user calculation principle: the discounts whose owner
    /// is the principle's name.
    /// </summary>
    public class UserCalculationPrincipleExpanderPropertyViewModel : AdressenExpanderPropertyViewModel
    {
        public UserCalculationPrincipleExpanderPropertyViewModel(string principleName)
            : base(principleName, false)
        {
        }

        /// <summary>Removes the stored discounts of the principle.</summary>
        public void DeleteItems(string principleName)
        {
            CmsContactsDiscount.Delete(_sqlConnect, principleName);
        }
    }
}
