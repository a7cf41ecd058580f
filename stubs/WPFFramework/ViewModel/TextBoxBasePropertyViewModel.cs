// Stand-in for WPFFramework.ViewModel.TextBoxBasePropertyViewModel: a text-box field, with the edit menu (copy, cut, paste) shown.
namespace WPFFramework.ViewModel
{
    public abstract class TextBoxBasePropertyViewModel : ValuePropertyViewModel
    {
        protected TextBoxBasePropertyViewModel()
        {
            ContextMenuVisibility = true;
            EditMenuItemCopyVisibility = true;
            EditMenuItemCutVisibility = true;
            EditMenuItemPasteVisibility = true;
        }
    }
}
