using System;

public sealed class TimestampEventArgs: EventArgs
{
	private DateTime _dtTime;

	/// <summary>
	/// Stamps local time when the event data is created.
	/// </summary>
	internal TimestampEventArgs()
	{
		SetTimestamp(DateTime.Now);
	}

	public DateTime GetTimestamp()
	{
		return _dtTime;
	}

	internal void SetTimestamp(DateTime value)
	{
		_dtTime = value;
	}
}
