using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when an entry of the variables list is double-clicked.
    /// </summary>
    public interface IVariableListItemMouseDoubleClickMessage : IMessage
    {
    }
}
