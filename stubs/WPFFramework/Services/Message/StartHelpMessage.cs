// Stand-in for WPFFramework.Services.Message.StartHelpMessage: the user asked for help (F1) in an order window.
namespace WPFFramework.Services.Message
{
    public class StartHelpMessage : IStartHelpMessage
    {
    }
}
