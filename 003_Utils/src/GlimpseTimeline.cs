/*
 * Times a block of code for the Glimpse timeline: Capture starts a timer, and the returned object
 * publishes a TimelineMessage with the elapsed span when it is disposed. When no timer or broker
 * is configured, Capture returns null, which a using statement accepts.
 */
using System;
using Glimpse.Core.Extensibility;
using Glimpse.Core.Framework;

namespace Utils
{
	public static class GlimpseTimeline
	{
		public static IDisposable Capture(string eventName)
		{
			IExecutionTimer timer = GlimpseConfiguration.GetConfiguredTimerStrategy()();

			if (timer == null)
			{
                return null;
			}

			IMessageBroker broker = GlimpseConfiguration.GetConfiguredMessageBroker();

			if (broker == null)
			{
				return null;
			}

			return new TimelineCapture(timer, broker, eventName);
		}
	}

	internal class TimelineCapture : IDisposable
	{
		private readonly string _eventName;
		private readonly IExecutionTimer _timer;
		private readonly IMessageBroker _broker;
		private readonly TimeSpan _startOffset;

		public TimelineCapture(IExecutionTimer timer, IMessageBroker broker, string eventName)
		{
			_timer = timer;
			_broker = broker;
			_eventName = eventName;
			// The timer starts in the constructor. Each Dispose call stops against this offset and
			// publishes a message.
			_startOffset = _timer.Start();
		}

		public void Dispose()
		{
			_broker.Publish(new TimelineMessage(_eventName, _timer.Stop(_startOffset)));
		}
	}
}
