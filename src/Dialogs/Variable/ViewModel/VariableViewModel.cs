/*
 * Holds one variable's value as a bindable view model; setting Wert to a new value raises
 * PropertyChanged first and then ValueChanged with this instance as sender.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public delegate void ValueChangedEventHandler(VariableViewModel sender);

    /// <summary>
    /// A variable and its value; ValueChanged is raised when Wert changes.
    /// </summary>
    public class VariableViewModel : ViewModelBase
    {
        private string _wert;

        public event ValueChangedEventHandler ValueChanged;

        public string Wert
        {
            get { return _wert; }
            set
            {
                // String equality here is ordinal and treats null as equal to null, so assigning
                // the current value returns early and raises neither event.
                if (_wert == value)
                {
                    return;
                }
                _wert = value;
                OnPropertyChanged(() => Wert);
                // The null-conditional call skips raising the event when no handler is subscribed.
                ValueChanged?.Invoke(this);
            }
        }
    }
}
