using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// A row of a grid in a property-grid page: a page of its own (fields created with the
    /// page's factories and hooks) whose values can be copied to and pasted into another row of
    /// the same kind, and whose details can be expanded.
    /// </summary>
    public abstract class GridRowItemViewModel : BasePropertyGridViewModel, ICopyPasteFunctionality
    {
        // The values of the row copied last, with the kind of row they came from.
        private static Type _copiedRowType;
        private static object _copiedValue;

        private bool _isExpanded;
        private RelayCommand _copyDataCommand;
        private RelayCommand _pasteDataCommand;

        protected GridRowItemViewModel()
        {
            UniqueId = GetType().FullName;
        }

        /// <summary>Whether the details of the row are shown.</summary>
        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value, () => IsExpanded); }
        }

        /// <summary>The fields shown in the expanded details of the row.</summary>
        public virtual ObservableCollection<BasePropertyViewModel> GetPropertiesExpander()
        {
            return Properties;
        }

        /// <summary>The key of the row within its grid, e.g. the attribute that the row holds.</summary>
        public string Id { get; set; }

        public virtual bool IsCopyValueEnabled
        {
            get { return true; }
        }

        /// <summary>Copies the values of the row.</summary>
        public RelayCommand CopyDataCommand
        {
            get
            {
                if (_copyDataCommand == null)
                {
                    _copyDataCommand = new RelayCommand(CopyDataCommandMethod);
                    Commands.Add(_copyDataCommand);
                }
                return _copyDataCommand;
            }
        }

        /// <summary>Pastes the values copied last from a row of the same kind.</summary>
        public RelayCommand PasteDataCommand
        {
            get
            {
                if (_pasteDataCommand == null)
                {
                    _pasteDataCommand = new RelayCommand(PasteDataCommandMethod);
                    Commands.Add(_pasteDataCommand);
                }
                return _pasteDataCommand;
            }
        }

        /// <summary>True when values copied from a row of the same kind can be pasted.</summary>
        public bool IsPasteDataCommandEnabled
        {
            get { return _copiedRowType == GetType() && _copiedValue != null; }
        }

        protected virtual void CopyDataCommandMethod(object param)
        {
            _copiedRowType = GetType();
            _copiedValue = GetCopyPasteValue();
        }

        protected virtual void PasteDataCommandMethod(object param)
        {
            if (IsPasteDataCommandEnabled)
            {
                SetCopyPasteValue(_copiedValue);
                DataChanged = true;
            }
        }
    }
}
