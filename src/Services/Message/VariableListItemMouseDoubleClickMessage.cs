/*
 * Payload-free message type; only its type carries meaning for receivers.
 */
using ElementManagerControl.Services;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    public class VariableListItemMouseDoubleClickMessage : IVariableListItemMouseDoubleClickMessage
    {

    }
}
