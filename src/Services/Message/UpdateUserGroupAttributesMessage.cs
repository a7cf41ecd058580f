/*
 * Payload-free message type; receivers can act on its type alone.
 */
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.Services.Message
{
    public class UpdateUserGroupAttributesMessage : IUpdateUserGroupAttributesMessage
    {
      
    }
}
