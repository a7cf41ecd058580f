/*
 * Implements IDataChangedMessage by exposing a settable IimosData Data property.
 */
using imos.Data;
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class DataChangedMessage : IDataChangedMessage
    {
        public IimosData Data { get; set; }

    }
}
