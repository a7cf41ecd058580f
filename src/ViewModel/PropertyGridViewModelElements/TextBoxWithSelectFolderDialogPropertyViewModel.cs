namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field for a folder: a file-dialog field (InitialDir) that picks folders.
    /// </summary>
    public class TextBoxWithSelectFolderDialogPropertyViewModel : TextBoxWithOpenFiledialogPropertyViewModel
    {
    }
}
