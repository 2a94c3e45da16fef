// Tests of SerialDeviceMonitor against the device stand-in (stubs/devices/), through the value file.
using Xunit;

[Collection("Devices")]
public sealed class DeviceMonitorTests
{
    private readonly DeviceFixture devices;
    private readonly SerialDeviceMonitor monitor;

    public DeviceMonitorTests(DeviceFixture fixture)
    {
        devices = fixture;
        monitor = fixture.Monitor;
        devices.Reset();
    }

    [Fact]
    public void TransmitterIsFoundAndItsIdChecked()
    {
        Assert.Equal(FolderTarget.Connected, monitor.GetCurrentStatus());
        Assert.Equal("4711", monitor.GetDeviceIdText());
        monitor.SetRequiredDeviceId(4712);
        Assert.Equal(FolderTarget.IdMismatch, DeviceFixture.WaitFor(monitor.GetCurrentStatus, FolderTarget.IdMismatch));
    }

    [Fact]
    public void ReadingIsTruncatedAndFiltered()
    {
        TimingRecord first = monitor.ReadMeasurement(true);
        Assert.Equal(1234, first.GetLow());
        Assert.Equal(21.5, first.GetMid());
        devices.Write("pressure=1.5");
        Assert.Equal(1234, monitor.ReadMeasurement(false).GetLow());
        // a single outlier never shows
        devices.Write();
        Assert.Equal(1234, monitor.ReadMeasurement(false).GetLow());
        // a step shows from the fifth reading on
        devices.Write("pressure=1.5");
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(1234, monitor.ReadMeasurement(false).GetLow());
        }
        Assert.Equal(1500, monitor.ReadMeasurement(false).GetLow());
    }

    [Fact]
    public void StatusBitsVoidTheReadings()
    {
        devices.Write("status=2");
        TimingRecord record = monitor.ReadMeasurement(true);
        Assert.True(double.IsNaN(record.GetLow()));
        Assert.Equal(21.5, record.GetMid());
        devices.Write("status=8");
        record = monitor.ReadMeasurement(true);
        Assert.Equal(1234, record.GetLow());
        Assert.True(double.IsNaN(record.GetMid()));
    }

    [Theory]
    [InlineData("checksum", (int)FolderTarget.ChecksumError)]
    [InlineData("busy", (int)FolderTarget.Busy)]
    [InlineData("stopped", (int)FolderTarget.Timeout)]
    public void TransmitterFaultIsReportedThenNotFound(string fault, int status)
    {
        // no periodic check in between: the status is the one ReadMeasurement finds
        monitor.SetReconnectPaused(true);
        devices.Write("transmitter=" + fault);
        Assert.True(double.IsNaN(monitor.ReadMeasurement(true).GetLow()));
        Assert.Equal((FolderTarget)status, monitor.GetCurrentStatus());
        monitor.SetReconnectPaused(false);
        Assert.Equal(FolderTarget.NotFound, DeviceFixture.WaitFor(monitor.GetCurrentStatus, FolderTarget.NotFound));
        devices.Write();
        Assert.Equal(FolderTarget.Connected, DeviceFixture.WaitFor(monitor.GetCurrentStatus, FolderTarget.Connected));
    }

    [Fact]
    public void MeterIsReadInPolledMode()
    {
        Assert.Equal(DeviceState.Connected, monitor.GetCurrentState());
        Assert.Equal(12.3, monitor.ReadSecondaryMeasurement().GetLow());
    }

    [Theory]
    [InlineData("notready", (int)DeviceState.NotReady)]
    [InlineData("outofrange", (int)DeviceState.OutOfRange)]
    [InlineData("stabilizing", (int)DeviceState.Stabilizing)]
    [InlineData("sensorfault", (int)DeviceState.SensorFault)]
    public void MeterCodesSetTheState(string mode, int state)
    {
        devices.Write("meter=" + mode);
        Assert.Equal((DeviceState)state, DeviceFixture.WaitFor(monitor.GetCurrentState, (DeviceState)state));
    }

    [Fact]
    public void MeterIsReadInStreamingMode()
    {
        monitor.SetSecondaryMode(true);
        // only streamed frames say standby
        devices.Write("meter=standby");
        Assert.Equal(DeviceState.Standby, DeviceFixture.WaitFor(monitor.GetCurrentState, DeviceState.Standby));
        devices.Write("secondary=-4.5");
        Assert.Equal(DeviceState.Connected, DeviceFixture.WaitFor(monitor.GetCurrentState, DeviceState.Connected));
        Assert.Equal(-4.5, DeviceFixture.WaitFor(() => monitor.ReadSecondaryMeasurement().GetLow(), -4.5));
    }
}
