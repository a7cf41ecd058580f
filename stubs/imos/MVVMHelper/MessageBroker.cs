// Stand-in for imos.MVVMHelper.MessageBroker: delivers each message to the receivers added for a type the message is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using imos.Base;

namespace imos.MVVMHelper
{
    public class MessageBroker : IMessageBroker
    {
        private readonly List<KeyValuePair<Type, Delegate>> _receivers = new List<KeyValuePair<Type, Delegate>>();

        public void AddReceiver<T>(Action<T> receiver)
        {
            if (receiver == null)
                return;
            lock (_receivers)
                _receivers.Add(new KeyValuePair<Type, Delegate>(typeof(T), receiver));
        }

        public void RemoveReceiver<T>(Action<T> receiver)
        {
            lock (_receivers)
            {
                int index = _receivers.FindIndex(r => r.Key == typeof(T) && Equals(r.Value, receiver));
                if (index >= 0)
                    _receivers.RemoveAt(index);
            }
        }

        public void Receive<T>(T message)
        {
            foreach (Delegate receiver in ReceiversOf(message))
            {
                try
                {
                    receiver.DynamicInvoke(message);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        public bool TryReceive<T>(T message)
        {
            bool delivered = false;
            foreach (Delegate receiver in ReceiversOf(message))
            {
                try
                {
                    receiver.DynamicInvoke(message);
                    delivered = true;
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.GENERIC, ex, "MessageBroker.TryReceive(): receiver failed");
                }
            }
            return delivered;
        }

        private List<Delegate> ReceiversOf(object message)
        {
            if (message == null)
                return new List<Delegate>();
            lock (_receivers)
                return _receivers.Where(r => r.Key.IsInstanceOfType(message)).Select(r => r.Value).ToList();
        }
    }
}
