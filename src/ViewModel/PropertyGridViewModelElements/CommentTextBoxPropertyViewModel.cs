namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field for a comment; it behaves like the plain text field and is shown with more room
    /// for the text.
    /// </summary>
    public class CommentTextBoxPropertyViewModel : TextBoxPropertyViewModel
    {
        public CommentTextBoxPropertyViewModel()
        {
        }
    }
}
