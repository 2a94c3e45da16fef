// Test fixture: starts the device stand-in (stubs/devices/devices.sh) and the monitor's polling as the
// program starts it, writes the stand-in's value file, and stops both at the end.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

public sealed class DeviceFixture : IDisposable
{
    private static readonly string Values = Path.Combine(Path.GetTempPath(), "device-test-values");
    private readonly string script;

    internal readonly SerialDeviceMonitor Monitor = SerialDeviceMonitor.GetInstance();

    public DeviceFixture()
    {
        if ((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").IndexOf("ptymodem.so", StringComparison.Ordinal) < 0)
        {
            throw new InvalidOperationException("run the tests with LD_PRELOAD=stubs/devices/bin/ptymodem.so (devices.sh build)");
        }
        script = Path.Combine(Path.GetDirectoryName(SourceFile()), "../stubs/devices/devices.sh");
        Write();
        Run("start");
        Monitor.SetPrimaryScanEnabled(true);
        Monitor.SetSecondaryScanEnabled(true);
        Monitor.StartPolling();
    }

    // The value file: the defaults, with "key=value" changes.
    internal void Write(params string[] changes)
    {
        string[] lines = { "pressure=1.2345", "auxiliary=21.5", "secondary=12.3", "serial=4711", "status=0", "transmitter=ok", "meter=ok" };
        File.WriteAllLines(Values, lines.Select(l => changes.FirstOrDefault(c => c.Split('=')[0] == l.Split('=')[0]) ?? l));
    }

    // The tests are built in the clone, so this file's own path leads to the script.
    private static string SourceFile([CallerFilePath] string path = null)
    {
        return path;
    }

    // Reads until the expected value comes or 10 s have passed; returns the last value read.
    internal static T WaitFor<T>(Func<T> read, T expected)
    {
        T value = read();
        for (int i = 0; i < 400 && !Equals(value, expected); i++)
        {
            Thread.Sleep(25);
            value = read();
        }
        return value;
    }

    // Both devices answering normally, in polled mode.
    internal void Reset()
    {
        Monitor.SetReconnectPaused(false);
        Monitor.SetRequiredDeviceId(0);
        Monitor.SetSecondaryMode(false);
        Write();
        WaitFor(() => Monitor.GetCurrentStatus() == FolderTarget.Connected && Monitor.GetCurrentState() == DeviceState.Connected, true);
    }

    private void Run(string verb)
    {
        ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + script + "\" " + verb) { UseShellExecute = false };
        start.EnvironmentVariables["DEVICE_VALUES"] = Values;
        start.EnvironmentVariables.Remove("LD_PRELOAD");
        using (Process process = Process.Start(start))
        {
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException("devices.sh " + verb + " failed");
            }
        }
    }

    public void Dispose()
    {
        Monitor.StopPolling();
        Run("stop");
    }
}
