/*
 * Implements IMainDataChangedMessage with an IsChanged flag set at construction; the readonly
 * backing field keeps it fixed afterwards.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class MainDataChangedMessage : IMainDataChangedMessage
    {
        private readonly bool _isChanged;

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public MainDataChangedMessage(bool isChanged)
        {
            _isChanged = isChanged;
        }
    }
}
