// Stand-in for Glimpse.Core (IMessageBroker), which no package registry serves here.
// Written from its callers (Utils.GlimpseTimeline).
namespace Glimpse.Core.Extensibility
{
    public interface IMessageBroker
    {
        void Publish<T>(T message);
    }
}
