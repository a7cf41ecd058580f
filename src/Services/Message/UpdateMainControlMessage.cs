using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Updated den Maincontrol
    /// </summary>
    public class UpdateMainControlMessage : IUpdateMainControlMessage
    {
    }
}
