using System;
using Glimpse.Core.Extensibility;

namespace Utils
{
	/// <summary>
	/// A Glimpse timeline entry: one named event and the time the timer measured for it.
	/// </summary>
	public class TimelineMessage
	{
		public TimelineMessage(string eventName, TimerResult timerResult)
		{
			EventName = eventName;
			Offset = timerResult.Offset;
			Duration = timerResult.Duration;
			StartTime = timerResult.StartTime;
		}

		public string EventName { get; private set; }
		public TimeSpan Offset { get; private set; }
		public TimeSpan Duration { get; private set; }
		public DateTime StartTime { get; private set; }
	}
}
