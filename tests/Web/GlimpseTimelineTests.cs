/*
 * Checks that GlimpseTimeline.Capture does nothing without a timer strategy and otherwise
 * publishes one TimelineMessage to the configured message broker.
 */
using System.Diagnostics;
using System.Linq;
using Glimpse.Core.Extensibility;
using Glimpse.Core.Framework;
using Utils;
using Xunit;

namespace Tests.Web
{
    public class GlimpseTimelineTests
    {
        [Fact]
        public void CaptureIsNullWithoutTimerAndPublishesTheEventWithOne()
        {
            var broker = new MessageBroker();
            GlimpseConfiguration.MessageBroker = broker;
            GlimpseConfiguration.TimerStrategy = null;
            Assert.Null(GlimpseTimeline.Capture("no timer"));

            var stopwatch = Stopwatch.StartNew();
            GlimpseConfiguration.TimerStrategy = () => new ExecutionTimer(stopwatch);
            try
            {
                // The broker stays empty while the capture is open; the message is published when
                // it is disposed.
                using (GlimpseTimeline.Capture("query"))
                    Assert.Empty(broker.Messages);
            }
            finally
            {
                // Both settings are global, so they are cleared even if an assertion fails.
                GlimpseConfiguration.TimerStrategy = null;
                GlimpseConfiguration.MessageBroker = null;
            }

            var message = Assert.IsType<TimelineMessage>(broker.Messages.Single());
            Assert.Equal("query", message.EventName);
        }
    }
}
