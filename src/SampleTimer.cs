using System;
using System.Threading;

/// <summary>
/// Raises Tick every 100 ms on a pool thread with a fresh timestamp. The form handles a tick only
/// once a second has passed, so ticks must come much faster than that.
/// </summary>
internal sealed class SampleTimer : IDisposable
{
    private const int Period = 100;

    private readonly object syncLock = new object();

    private Timer timer;

    private int busy;

    public event EventHandler<TimestampEventArgs> Tick;

    public void Start()
    {
        lock (this.syncLock)
        {
            if (this.timer == null)
            {
                this.timer = new Timer(OnTimer, null, Period, Period);
            }
        }
    }

    // Safe from inside a tick: a stopped timer raises nothing more, even from a callback already queued.
    public void Stop()
    {
        lock (this.syncLock)
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }
    }

    public void Reset()
    {
        Stop();
        Start();
    }

    public void Dispose()
    {
        Stop();
    }

    private void OnTimer(object state)
    {
        // Ticks do not overlap: one held up (a message box in the handler) makes the next ones skip.
        if (Interlocked.CompareExchange(ref this.busy, 1, 0) != 0)
        {
            return;
        }
        try
        {
            EventHandler<TimestampEventArgs> handler = this.Tick;
            if (this.timer != null && handler != null)
            {
                handler(this, new TimestampEventArgs());
            }
        }
        finally
        {
            Interlocked.Exchange(ref this.busy, 0);
        }
    }
}
