// Stand-in for imos.Data.Model.Basisdaten.DataListCheckedElement: a selection-list entry with a check box.
using System;

namespace imos.Data.Model.Basisdaten
{
    public class DataListCheckedElement : DataListElement
    {
        private bool _isChecked;

        /// <summary>Raised when IsChecked changes.</summary>
        public event EventHandler OnCheckedChanged;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                    return;
                _isChecked = value;
                OnCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>False for an entry that cannot be chosen.</summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>False for an entry without a check box (e.g. the "none" entry).</summary>
        public bool IsCheckedVisible { get; set; } = true;
    }
}
