// Stand-in for imos.Data.Model.Basisdaten.DataListEditableComboBox: an entry of an editable selection list, which the user can remove.
using System;

namespace imos.Data.Model.Basisdaten
{
    public class DataListEditableComboBox : DataListElement
    {
        /// <summary>Raised when the user asks to remove the entry; the list decides whether it goes.</summary>
        public event EventHandler OnElementRemove;
    }
}
