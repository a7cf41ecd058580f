/*
 * View model for one row of a variable list. Name, SequenceNum, VarName and Comment write straight
 * through to the wrapped IVariablesListValues, then mark the row changed and raise change
 * notification. Insert stores the row and resets the change flag. The up and down arrow commands
 * only raise events, so moving the row is left to whichever object subscribes.
 */
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Windows.Media;
using WPFFramework.Services;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablesListValuesItemViewModel : ViewModelBaseDisposable
    {
        #region events

        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;

        #endregion

        /// <summary>
        /// Wrapped row. The property getters and setters dereference it without a null check, so it
        /// must be non-null when they are used.
        /// </summary>
        IVariablesListValues _variablesValue;

        #region Properties VariablesListValues

        public string Name
        {
            get { return _variablesValue.Name; }
            // Every assignment marks the row changed, even when the new value equals the old one.
            set { _variablesValue.Name = value; DataChanged = true; OnPropertyChanged(() => Name); }
        }
        public int SequenceNum
        {
            get { return _variablesValue.SequenceNum; }
            set { _variablesValue.SequenceNum = value; DataChanged = true; OnPropertyChanged(() => SequenceNum); }
        }
        public string VarName
        {
            get { return _variablesValue.VarName; }
            set { _variablesValue.VarName = value; DataChanged = true; OnPropertyChanged(() => VarName); }
        }
        public string Comment
        {
            get { return _variablesValue.Comment; }
            set { _variablesValue.Comment = value; DataChanged = true; OnPropertyChanged(() => Comment); }
        }

        private ImageSource _image;
        /// <summary>
        /// Unlike the data properties, Image raises no change notification and does not affect
        /// DataChanged, so it should be set before the row is bound.
        /// </summary>
        public ImageSource Image
        {
            get { return _image; }
            set { _image = value; }
        } 
        #endregion
        public VariablesListValuesItemViewModel(IVariablesListValues variablesValue)
        {
            _variablesValue = variablesValue;
        }

        /// <summary>
        /// DataChanged is reset even when there is no row to insert.
        /// </summary>
        public void Insert()
        {
            if (_variablesValue != null)
            {
                ((imos.Data.IimosData)_variablesValue).Insert();
            }
            DataChanged = false;
        }
     

        #region Commands
        RelayCommand _arrowDownButtonClick;
        /// <summary>
        /// The command is created on first access and added to Commands only once.
        /// </summary>
        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(this.ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }
                return _arrowDownButtonClick;
            }
        }
        /// <summary>
        /// Raises the event only when a handler is attached; otherwise the click does nothing.
        /// </summary>
        private void ArrowDownButtonClickMethod(object param)
        {
            if (OnArrowDownButtonClick != null)
            {
                OnArrowDownButtonClick(this, EventArgs.Empty);
            }
        }

        RelayCommand _arrowUpButtonClick;
        public RelayCommand ArrowUpButtonClick
        {
            get
            {
                if (_arrowUpButtonClick == null)
                {
                    _arrowUpButtonClick = new RelayCommand(this.ArrowUpButtonClickMethod);
                    Commands.Add(_arrowUpButtonClick);
                }
                return _arrowUpButtonClick;
            }
        }

        private void ArrowUpButtonClickMethod(object param)
        {
            if (OnArrowUpButtonClick != null)
            {
                OnArrowUpButtonClick(this, EventArgs.Empty);
            }
        }


        #endregion
    }
}
