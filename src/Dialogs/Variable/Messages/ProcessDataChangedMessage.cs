/*
 * Implements IProcessDataChangedMessage, carrying one IsChanged flag that only the constructor can
 * set, because its backing field is readonly.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class ProcessDataChangedMessage : IProcessDataChangedMessage
    {
        private readonly bool _isChanged;

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public ProcessDataChangedMessage(bool isChanged)
        {
            _isChanged = isChanged;
        }
    }
}
