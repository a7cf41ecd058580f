using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent by the ribbon bar when a button is pressed; the open editor carries out the command.
    /// </summary>
    public interface IRibbonBarCommandMessage : IMessage
    {
        RIBBON_BAR_COMMAND Command { get; set; }
    }
}
