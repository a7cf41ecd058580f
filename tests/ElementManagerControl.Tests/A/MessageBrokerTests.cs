using ElementManagerControl.Dialogs.Variable.Messages;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class MessageBrokerTests
    {
        [Fact]
        public void AMessageReachesTheReceiversOfItsInterfaceUntilTheyAreRemoved()
        {
            IMessageBroker broker = new MessageBroker();
            int received = 0;
            System.Action<IVariablesChangedMessage> receiver = m => received++;
            broker.AddReceiver(receiver);

            broker.TryReceive(new VariablesChangedMessage());
            broker.RemoveReceiver(receiver);
            broker.TryReceive(new VariablesChangedMessage());

            Assert.Equal(1, received);
        }
    }
}
