using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    /// <summary>
    /// Sent when the variables of the dialog have changed.
    /// </summary>
    public interface IVariablesChangedMessage : IMessage
    {
    }
}
