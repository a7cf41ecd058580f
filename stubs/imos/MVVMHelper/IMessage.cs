// Stand-in for imos.MVVMHelper.IMessage: the marker of the messages that the IMessageBroker carries.
namespace imos.MVVMHelper
{
    public interface IMessage
    {
    }
}
