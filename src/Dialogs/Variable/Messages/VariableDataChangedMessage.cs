/*
 * Implements IVariableDataChangedMessage with an immutable IsChanged flag, passed in through the
 * constructor and stored in a readonly field.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class VariableDataChangedMessage : IVariableDataChangedMessage
    {
        private readonly bool _isChanged;

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public VariableDataChangedMessage(bool isChanged)
        {
            _isChanged = isChanged;
        }
    }
}
