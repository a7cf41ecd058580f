using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field for a folder with a button that opens a folder dialog at the current value; a
    /// file-dialog field (InitialDir) that picks folders.
    /// </summary>
    public class TextBoxWithSelectFolderDialogPropertyViewModel : TextBoxWithOpenFiledialogPropertyViewModel
    {
        private RelayCommand _selectFolderDialogCommand;

        public RelayCommand SelectFolderDialogCommand
        {
            get
            {
                if (_selectFolderDialogCommand == null)
                {
                    _selectFolderDialogCommand = new RelayCommand(SelectFolderDialogCommandMethod);
                    Commands.Add(_selectFolderDialogCommand);
                }
                return _selectFolderDialogCommand;
            }
        }

        private void SelectFolderDialogCommandMethod(object param)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = Value ?? string.Empty })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Value = dialog.SelectedPath;
                }
            }
        }
    }
}
