namespace ElementManagerControl.Services.HistoryTree
{
    using System;
    using ViewModel.Constraints;
    using WPFFramework.HelperClassen;

    /// <summary>
    /// Takes the variable chosen in the history tree into a text field: the selected part of the
    /// field's text is replaced by "$" and the variable name, and the new text goes to the field's
    /// setter. Cancel leaves the field as it is.
    /// </summary>
    public class VariableHistoryTreeHandler : IHistoryTreeAble
    {
        private readonly Action<string> _setValue;
        private readonly string _text;
        private readonly int _selectionStart;
        private readonly int _selectionLength;

        public VariableHistoryTreeHandler(Action<string> setValue, IMOSVARIABLELIST_TYPE type, string text, int selectionStart, int selectionLength)
            : this(setValue, (int)type, text, selectionStart, selectionLength)
        {
        }

        public VariableHistoryTreeHandler(Action<string> setValue, ImosVarTyp type, string text, int selectionStart, int selectionLength)
            : this(setValue, (int)type, text, selectionStart, selectionLength)
        {
        }

        private VariableHistoryTreeHandler(Action<string> setValue, int type, string text, int selectionStart, int selectionLength)
        {
            _setValue = setValue;
            VariableType = type;
            _text = text ?? string.Empty;
            _selectionStart = Math.Max(0, Math.Min(selectionStart, _text.Length));
            _selectionLength = Math.Max(0, Math.Min(selectionLength, _text.Length - _selectionStart));
        }

        /// <summary>
        /// The kind of variable that the tree offers.
        /// </summary>
        public int VariableType { get; private set; }

        /// <summary>
        /// "a+b" with "b" selected and the variable "Width" gives "a+$Width".
        /// </summary>
        public bool HistoryTreeAccept(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            var variable = value.StartsWith("$") ? value : "$" + value;
            _setValue?.Invoke(_text.Substring(0, _selectionStart) + variable + _text.Substring(_selectionStart + _selectionLength));
            return true;
        }

        public void HistoryTreeCancel()
        {
        }
    }
}
