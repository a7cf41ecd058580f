/*
 * Message interface that carries the name of a connector as a settable string.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public interface ICheckForNecessaryAccessoryMessage : IMessage
    {
        string ConnectorName { get; set; }
    }
}
