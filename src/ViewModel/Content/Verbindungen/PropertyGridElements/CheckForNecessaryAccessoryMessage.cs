/*
 * Message object implementing ICheckForNecessaryAccessoryMessage that carries one settable
 * connector name.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class CheckForNecessaryAccessoryMessage : ICheckForNecessaryAccessoryMessage
    {
        public string ConnectorName { get; set; }
    }
}
