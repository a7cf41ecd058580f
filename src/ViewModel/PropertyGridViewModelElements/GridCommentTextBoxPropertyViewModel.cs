/*
 * Adds no members to CommentTextBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridCommentTextBoxPropertyViewModel : CommentTextBoxPropertyViewModel
    {
    }
}
