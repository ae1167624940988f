// Stand-in for Glimpse.Core (IExecutionTimer), which no package registry serves here.
// Written from its callers (Utils.GlimpseTimeline).
using System;

namespace Glimpse.Core.Extensibility
{
    public interface IExecutionTimer
    {
        /// <summary>Returns the offset from the start of the request.</summary>
        TimeSpan Start();

        /// <summary>Ends a timing begun at the given offset.</summary>
        TimerResult Stop(TimeSpan offset);
    }
}
