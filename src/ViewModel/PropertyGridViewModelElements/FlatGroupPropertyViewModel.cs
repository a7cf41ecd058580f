/*
 * A group row that adds nothing to its base group; only its type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class FlatGroupPropertyViewModel : GroupPropertyViewModel
    {
        public FlatGroupPropertyViewModel()
        {
        }
    }
}
