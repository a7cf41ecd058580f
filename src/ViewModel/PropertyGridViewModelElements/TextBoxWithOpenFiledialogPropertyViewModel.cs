using System;
using System.IO;
using imos.MVVMHelper;
using Microsoft.Win32;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field for a file name with a button that opens a file dialog in InitialDir. With
    /// MakePathRelative a file chosen inside InitialDir is kept relative to it; an extension equal
    /// to ExtensionToBeHidden is dropped. ImagePath is the file that the field shows
    /// as picture; a change of it raises OnImageShiftChange.
    /// </summary>
    public class TextBoxWithOpenFiledialogPropertyViewModel : TextBoxPropertyViewModel
    {
        private string _initialDir = string.Empty;
        private string _filter = string.Empty;
        private string _imagePath;
        private RelayCommand _openFileDialogCommand;

        public event EventHandler OnImageShiftChange;

        public string InitialDir
        {
            get { return _initialDir; }
            set { SetProperty(ref _initialDir, value, () => InitialDir); }
        }

        /// <summary>
        /// The file types offered by the dialog, e.g. "PNG|*.png"; empty offers every file.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set { SetProperty(ref _filter, value, () => Filter); }
        }

        public bool MakePathRelative { get; set; }

        /// <summary>E.g. ".dwg": a chosen file of this type is stored without its extension.</summary>
        public string ExtensionToBeHidden { get; set; }

        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (SetProperty(ref _imagePath, value, () => ImagePath))
                    OnImageShiftChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public RelayCommand OpenFileDialogCommand
        {
            get
            {
                if (_openFileDialogCommand == null)
                {
                    _openFileDialogCommand = new RelayCommand(OpenFileDialogCommandMethod);
                    Commands.Add(_openFileDialogCommand);
                }
                return _openFileDialogCommand;
            }
        }

        private void OpenFileDialogCommandMethod(object param)
        {
            var dialog = new OpenFileDialog
            {
                Filter = string.IsNullOrEmpty(Filter) ? "*.*|*.*" : Filter,
                InitialDirectory = InitialDir ?? string.Empty,
                CheckFileExists = true
            };
            if (dialog.ShowDialog() == true)
            {
                var fileName = MakePathRelative ? SetRelPath(dialog.FileName) : dialog.FileName;
                if (!string.IsNullOrEmpty(ExtensionToBeHidden) && string.Equals(Path.GetExtension(fileName), ExtensionToBeHidden, StringComparison.OrdinalIgnoreCase))
                    fileName = fileName.Substring(0, fileName.Length - ExtensionToBeHidden.Length);
                Value = fileName;
                ImagePath = Value;
            }
        }

        /// <summary>
        /// "C:\dir\sub\a.png" with InitialDir "C:\dir" gives "sub\a.png"; a file outside InitialDir
        /// keeps its full path.
        /// </summary>
        public string SetRelPath(string fileName)
        {
            if (string.IsNullOrEmpty(InitialDir) || string.IsNullOrEmpty(fileName))
                return fileName;
            var dir = InitialDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fileName.StartsWith(dir, StringComparison.OrdinalIgnoreCase) ? fileName.Substring(dir.Length) : fileName;
        }
    }
}
