/*
 * Event data carrying a timestamp, which is set to the local current time when it is created.
 */
using System;

public sealed class TimestampEventArgs: EventArgs
{
	private DateTime timestamp;

	internal TimestampEventArgs()
	{
		SetTimestamp(DateTime.Now);
	}

	public DateTime GetTimestamp()
	{
		return timestamp;
	}

	internal void SetTimestamp(DateTime value)
	{
		timestamp = value;
	}
}
