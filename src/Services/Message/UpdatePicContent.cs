/*
 * Payload-free message type; only its type carries meaning for receivers.
 */
using imos.MVVMHelper;


namespace ElementManagerControl.Services.Message
{
    public class UpdatePicContent : IUpdatePicContent
    {
    }
}
