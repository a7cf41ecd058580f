using System.Collections.Generic;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Dialogs.Variable.Services
{
    /// <summary>
    /// Tracks the values of value sets (Wertesatz) changed in the dialog until they are saved.
    /// </summary>
    public class WertesatzModelService
    {
        private readonly List<ITransvar> _changed = new List<ITransvar>();

        public bool IsChanged => _changed.Count > 0;

        public void Track(ITransvar transvar)
        {
            if (!_changed.Contains(transvar))
            {
                _changed.Add(transvar);
            }
        }

        /// <summary>
        /// An empty value removes the variable from the value set; another value is updated, or
        /// added when the value set did not hold the variable.
        /// </summary>
        public void Save()
        {
            foreach (var transvar in _changed)
            {
                if (string.IsNullOrEmpty(transvar.Imoswert))
                {
                    transvar.Delete();
                }
                else if (transvar.Update() == 0)
                {
                    transvar.Insert();
                }
            }
            Reset();
        }

        public void Reset()
        {
            _changed.Clear();
        }
    }
}
