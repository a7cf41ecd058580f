/*
 * Payload-free message type; receivers can act on its type alone.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    public class CloseElementManagerMessage : ICloseElementManagerMessage
    {
    }
}
