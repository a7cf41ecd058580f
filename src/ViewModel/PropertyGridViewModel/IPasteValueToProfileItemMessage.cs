/*
 * Read-only message that carries a value and the unique id it targets.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public interface IPasteValueToProfileItemMessage : IMessage
    {
        string UniqueId { get; }
        object Value { get; }
    }
}
