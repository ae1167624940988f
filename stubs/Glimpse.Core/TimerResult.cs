// Stand-in for Glimpse.Core (TimerResult), which no package registry serves here.
using System;

namespace Glimpse.Core.Extensibility
{
    public class TimerResult
    {
        /// <summary>Offset of the start from the start of the request.</summary>
        public TimeSpan Offset { get; set; }

        public TimeSpan Duration { get; set; }

        public DateTime StartTime { get; set; }
    }
}
