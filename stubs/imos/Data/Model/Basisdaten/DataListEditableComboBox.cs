// Stand-in for imos.Data.Model.Basisdaten.DataListEditableComboBox: an entry of an editable selection list, which the user can remove.
using System;
using imos.MVVMHelper;

namespace imos.Data.Model.Basisdaten
{
    public class DataListEditableComboBox : DataListElement
    {
        private RelayCommand _removeCommand;

        /// <summary>Raised when the user asks to remove the entry; the list decides whether it goes.</summary>
        public event EventHandler OnElementRemove;

        /// <summary>The remove button of the entry.</summary>
        public RelayCommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(param => OnElementRemove?.Invoke(this, EventArgs.Empty))); }
        }
    }
}
