/*
 * Adds no members to DateTimePickerPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridDateTimePickerPropertyViewModel : DateTimePickerPropertyViewModel
    {
    }
}
