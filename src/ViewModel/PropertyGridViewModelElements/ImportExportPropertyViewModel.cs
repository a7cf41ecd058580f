using System;
using imos.MVVMHelper;
using Microsoft.Win32;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row with buttons that import a file into the record, export the record's file and, when
    /// ModifyFunc is set, open the host's dialog that changes the record. The file dialogs offer
    /// the files of DataType, e.g. "*.rdl" for RDL; the export proposes DefaultFileName.
    /// </summary>
    public class ImportExportPropertyViewModel : BasePropertyViewModel
    {
        public Func<string, bool> ImportFunc;
        public Func<string, bool> ExportFunc;
        public Func<IntPtr, bool> ModifyFunc;

        private string _importLabel;
        private string _exportLabel;
        private string _defaultFileName = string.Empty;
        private string _reportName = string.Empty;
        private RelayCommand _importCommand;
        private RelayCommand _exportCommand;
        private RelayCommand _modifyCommand;

        public BinDataType DataType { get; set; }

        public string ImportLabel
        {
            get { return _importLabel; }
            set { SetProperty(ref _importLabel, value, () => ImportLabel); }
        }

        public string ExportLabel
        {
            get { return _exportLabel; }
            set { SetProperty(ref _exportLabel, value, () => ExportLabel); }
        }

        /// <summary>
        /// The file name that the export proposes.
        /// </summary>
        public string DefaultFileName
        {
            get { return _defaultFileName; }
            set { SetProperty(ref _defaultFileName, value, () => DefaultFileName); }
        }

        /// <summary>
        /// The name of the report that the row belongs to.
        /// </summary>
        public string ReportName
        {
            get { return _reportName; }
            set { SetProperty(ref _reportName, value, () => ReportName); }
        }

        public RelayCommand ImportCommand
        {
            get { return _importCommand ?? (_importCommand = CreateCommand(ImportCommandMethod)); }
        }

        public RelayCommand ExportCommand
        {
            get { return _exportCommand ?? (_exportCommand = CreateCommand(ExportCommandMethod)); }
        }

        public RelayCommand ModifyCommand
        {
            get { return _modifyCommand ?? (_modifyCommand = CreateCommand(ModifyCommandMethod)); }
        }

        private RelayCommand CreateCommand(Action<object> execute)
        {
            var command = new RelayCommand(execute);
            Commands.Add(command);
            return command;
        }

        private string Filter
        {
            get { return string.Format("{0}|*.{1}", DataType, DataType.ToString().ToLowerInvariant()); }
        }

        /// <summary>
        /// A file chosen and taken by ImportFunc marks the row as changed.
        /// </summary>
        private void ImportCommandMethod(object param)
        {
            if (ImportFunc == null)
            {
                return;
            }
            var dialog = new OpenFileDialog { Filter = Filter, CheckFileExists = true };
            if (dialog.ShowDialog() == true && ImportFunc(dialog.FileName))
            {
                IsChanged = true;
            }
        }

        private void ExportCommandMethod(object param)
        {
            if (ExportFunc == null)
            {
                return;
            }
            var dialog = new SaveFileDialog { Filter = Filter, FileName = DefaultFileName ?? string.Empty, DefaultExt = DataType.ToString().ToLowerInvariant() };
            if (dialog.ShowDialog() == true)
            {
                ExportFunc(dialog.FileName);
            }
        }

        private void ModifyCommandMethod(object param)
        {
            if (ModifyFunc != null && ModifyFunc(UIDispatcher.WindowHandle))
            {
                IsChanged = true;
            }
        }
    }
}
