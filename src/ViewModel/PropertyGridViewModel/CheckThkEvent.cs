/*
 * Delegate that checks a thickness string and returns a boolean result.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public delegate bool CheckThkEvent(string thk);
}
