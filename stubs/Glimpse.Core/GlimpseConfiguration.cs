// Stand-in for Glimpse.Core (GlimpseConfiguration), which no package registry serves here.
// Written from its callers (Utils.GlimpseTimeline): the configured timer strategy and message broker.
using System;
using Glimpse.Core.Extensibility;

namespace Glimpse.Core.Framework
{
    public static class GlimpseConfiguration
    {
        /// <summary>Hands out the timer of the current request; null when Glimpse is not running.</summary>
        public static Func<IExecutionTimer> TimerStrategy { get; set; }

        /// <summary>Takes the messages published for the current request; null when Glimpse is not running.</summary>
        public static IMessageBroker MessageBroker { get; set; }

        public static Func<IExecutionTimer> GetConfiguredTimerStrategy()
        {
            return TimerStrategy ?? (() => null);
        }

        public static IMessageBroker GetConfiguredMessageBroker()
        {
            return MessageBroker;
        }
    }
}
