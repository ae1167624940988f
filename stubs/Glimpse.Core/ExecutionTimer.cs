// Stand-in for Glimpse.Core (ExecutionTimer), which no package registry serves here:
// the timer a configured timer strategy hands out, measuring against a request's running stopwatch.
using System;
using System.Diagnostics;

namespace Glimpse.Core.Extensibility
{
    public class ExecutionTimer : IExecutionTimer
    {
        private readonly Stopwatch _stopwatch;
        private readonly DateTime _requestStart;

        public ExecutionTimer(Stopwatch stopwatch)
        {
            _stopwatch = stopwatch;
            _requestStart = DateTime.Now - stopwatch.Elapsed;
        }

        public TimeSpan Start()
        {
            return _stopwatch.Elapsed;
        }

        public TimerResult Stop(TimeSpan offset)
        {
            return new TimerResult { Offset = offset, Duration = _stopwatch.Elapsed - offset, StartTime = _requestStart + offset };
        }
    }
}
