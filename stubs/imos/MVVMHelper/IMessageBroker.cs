// Stand-in for imos.MVVMHelper.IMessageBroker: hands a message to the receivers added for its type.
using System;

namespace imos.MVVMHelper
{
    public interface IMessageBroker
    {
        void AddReceiver<T>(Action<T> receiver);

        void RemoveReceiver<T>(Action<T> receiver);

        /// <summary>Delivers the message to every receiver added for a type the message is; their exceptions pass on.</summary>
        void Receive<T>(T message);

        /// <summary>Like Receive, but a receiver's exception is logged and the others still run; false when none took it.</summary>
        bool TryReceive<T>(T message);
    }
}
