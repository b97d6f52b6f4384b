using System;

namespace Renvilia.Containers.ControlEventLog
{
	/// <summary>
	/// Events of the watchdog that reach the KSC control event log.
	/// </summary>
	public enum ControlEventLogLoggingEvents
	{
		/// <summary>
		/// Implicit values 0 and 1 follow declaration order, so reordering these members changes
		/// their values.
		/// </summary>
		KscCronSettingsGotInvalid,
		KscCronSettingsRestored
	}

}

namespace Renvilia.Containers
{
	using Renvilia.Containers.ControlEventLog;

	public static class ControlEventLogLoggingEventsExtensions
	{
		/// <summary>
		/// Returns the same value boxed as Enum, with no mapping to another type.
		/// </summary>
		public static Enum ToKscControlEventLogEvent(this ControlEventLogLoggingEvents loggingEvent)
		{
			return loggingEvent;
		}
	}
}
