using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when the attributes of a user group have changed.
    /// </summary>
    public interface IUpdateUserGroupAttributesMessage : IMessage
    {
    }
}
