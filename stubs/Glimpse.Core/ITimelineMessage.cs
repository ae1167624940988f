// Stand-in for Glimpse.Core (ITimelineMessage), which no package registry serves here:
// a message that puts one timed event on the request's timeline.
using System;

namespace Glimpse.Core.Extensibility
{
    public interface ITimelineMessage
    {
        string EventName { get; }
        TimeSpan Offset { get; }
        TimeSpan Duration { get; }
        DateTime StartTime { get; }
    }
}
