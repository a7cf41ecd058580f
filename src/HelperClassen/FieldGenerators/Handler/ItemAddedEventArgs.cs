/*
 * Carries a family and its Wert to handlers of an item-added event; both are fixed when the
 * instance is constructed.
 */
namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    public class ItemAddedEventArgs : System.EventArgs
    {
        private string _family;
        private string _wert;

        public string Family { get { return _family; } }
        public string Wert { get { return _wert; } }

        public ItemAddedEventArgs(string family, string wert)
        {
            _family = family;
            _wert = wert;
        }
    }
}
