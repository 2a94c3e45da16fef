// Stand-in for what the .NET Framework's System.IO.Ports.SerialPort does and Mono's does not: ReadExisting
// answers "" on an empty buffer (Mono waits ReadTimeout and throws TimeoutException), ReceivedBytesThreshold
// can be set (Mono throws NotImplementedException) and DataReceived is raised (Mono never raises it).
// In the global namespace it is the SerialPort that SerialDeviceMonitor's code resolves to.
using System.IO.Ports;
using System.Threading;

internal sealed class SerialPort : System.IO.Ports.SerialPort
{
    private int opened;

    public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        : base(portName, baudRate, parity, dataBits, stopBits)
    {
    }

    public new int ReceivedBytesThreshold { get; set; } = 1;

    public new event SerialDataReceivedEventHandler DataReceived;

    public new string ReadExisting()
    {
        return BytesToRead > 0 ? base.ReadExisting() : string.Empty;
    }

    public new void Open()
    {
        base.Open();
        int session = ++opened;
        new Thread(() => WatchInput(session)) { IsBackground = true }.Start();
    }

    // Raises DataReceived while the port stays open, when bytes have come in and at least
    // ReceivedBytesThreshold of them wait.
    private void WatchInput(int session)
    {
        int waiting = 0;
        try
        {
            while (IsOpen && session == opened)
            {
                int count = BytesToRead;
                if (count > waiting && count >= ReceivedBytesThreshold)
                {
                    DataReceived?.Invoke(this, null);
                }
                waiting = BytesToRead;
                Thread.Sleep(10);
            }
        }
        catch (System.InvalidOperationException)
        {
            // closed meanwhile
        }
    }
}
