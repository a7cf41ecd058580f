using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when Ctrl+S is pressed; the ribbon bar then saves as if its save button were pressed.
    /// </summary>
    public interface ICtrlSButtonPressMessage : IMessage
    {
    }
}
