// Stand-in for Glimpse.Core (MessageBroker), which no package registry serves here:
// keeps what is published, in order, so that it can be read back.
using System.Collections.Generic;

namespace Glimpse.Core.Extensibility
{
    public class MessageBroker : IMessageBroker
    {
        private readonly List<object> _messages = new List<object>();

        public IList<object> Messages
        {
            get { return _messages; }
        }

        public void Publish<T>(T message)
        {
            lock (_messages)
                _messages.Add(message);
        }
    }
}
