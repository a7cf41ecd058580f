using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// The value that the history tree handed to a field.
    /// </summary>
    public class AfterHistoryTreeAcceptEventArgs : EventArgs
    {
        public string Value { get; private set; }

        public AfterHistoryTreeAcceptEventArgs(string value)
        {
            Value = value;
        }
    }
}
