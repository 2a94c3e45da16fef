using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

/// <summary>
/// Singleton class that is responsible for handling the serial communication between the
/// connected measuring devices and the app.
/// </summary>
internal sealed class SerialDeviceMonitor
{
    private static readonly Lazy<SerialDeviceMonitor> instance = new Lazy<SerialDeviceMonitor>(() => new SerialDeviceMonitor());
    public static SerialDeviceMonitor GetInstance()
    {
        // If instance already constructed, then return it.
        // Else, the constructor is called here and the new instance is returned.
        return instance.Value;
    }

    // Listeners notified when the primary device's connection status is changed.
    private StatusChangedHandler statusChanged;
    // Listeners notified when the secondary device's state is changed.
    private StateChangedHandler2 stateChanged;

    // Indicates whether the polling thread should stop.
    private volatile bool stopRequested;

    // Indicates whether the primary device should be scanned for.
    private volatile bool primaryScanEnabled;

    // Indicates whether the secondary device should be scanned for.
    private volatile bool secondaryScanEnabled;

    // Indicates whether the primary scan is temporarily suspended.
    private volatile bool primaryScanPaused;

    // Indicates whether the secondary scan is temporarily suspended.
    private volatile bool secondaryScanPaused;

    // Indicates whether the connected primary device should not be rechecked.
    private volatile bool reconnectPaused;

    private int requiredDeviceId;
    private int deviceId;

    // True when the connected primary device echoes the commands it receives.
    private bool echoSupported;

    private volatile bool primaryConnected;  // Indicates whether the primary device is connected.
    private string primaryPortName;          // Port name of the primary device.
    private double lastRawValue;             // The raw read value from the primary device.
    private bool filtering;                  // The filtering mechanism is in operation or not.
    private bool filterRising;               // The direction in which the actual value is heading.
    private double filteredValue;            // The filtered value returned from the filtering mechanism.
    private int filterHoldCount;             // How many times the same filtered value has been continuously returned.

    private readonly object primaryLock = new object();

    private readonly object secondaryLock = new object();

    // When the secondary device streams its data, this field will be true.
    private volatile bool secondaryMode;
    private bool secondaryConnected;
    private string secondaryPortName;        // Port name of the secondary device.
    private double secondaryValue;           // Saves the data package contents.
    private DateTime secondaryReadTime;      // Saves the read time.
    private DateTime secondaryCheckTime;     // Saves the check time.
    private SerialPort primaryPort;          // The primary device port object.
    private SerialPort secondaryPort;        // The secondary device port object.
    private readonly object statusLock = new object();

    private FolderTarget currentStatus = FolderTarget.None;
    private readonly object stateLock = new object();

    private DeviceState currentState = DeviceState.None;

    private SerialDeviceMonitor()
    {
        currentStatus = FolderTarget.None;
        currentState = DeviceState.None;
        stopRequested = false;
        echoSupported = false;
        primaryConnected = false;
        primaryPortName = string.Empty;
        lastRawValue = double.NaN;
        filtering = false;
        filterRising = false;
        filteredValue = double.NaN;
        filterHoldCount = 0;
        deviceId = 0;
        requiredDeviceId = 0;
        secondaryConnected = false;
        secondaryPortName = string.Empty;
        secondaryValue = double.NaN;
        secondaryMode = false;
        primaryScanEnabled = false;
        secondaryScanEnabled = false;
        primaryScanPaused = false;
        secondaryScanPaused = false;
        reconnectPaused = false;
    }

    internal void AddStatusListener(StatusChangedHandler handler)
    {
        StatusChangedHandler current = statusChanged;
        StatusChangedHandler previous;
        do
        {
            previous = current;
            StatusChangedHandler combined = (StatusChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref statusChanged, combined, previous);
        }
        while (current != previous);
    }

    internal void RemoveStatusListener(StatusChangedHandler handler)
    {
        StatusChangedHandler current = statusChanged;
        StatusChangedHandler previous;
        do
        {
            previous = current;
            StatusChangedHandler remaining = (StatusChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref statusChanged, remaining, previous);
        }
        while (current != previous);
    }

    internal void AddStateListener(StateChangedHandler2 handler)
    {
        StateChangedHandler2 current = stateChanged;
        StateChangedHandler2 previous;
        do
        {
            previous = current;
            StateChangedHandler2 combined = (StateChangedHandler2)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref stateChanged, combined, previous);
        }
        while (current != previous);
    }

    internal void RemoveStateListener(StateChangedHandler2 handler)
    {
        StateChangedHandler2 current = stateChanged;
        StateChangedHandler2 previous;
        do
        {
            previous = current;
            StateChangedHandler2 remaining = (StateChangedHandler2)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref stateChanged, remaining, previous);
        }
        while (current != previous);
    }

    internal string GetDeviceIdText()
    {
        lock (statusLock)
        {
            if (deviceId != 0)
                return deviceId.ToString();
            else
                return string.Empty;
        }
    }

    internal FolderTarget GetCurrentStatus()
    {
        lock (statusLock)
        {
            return currentStatus;
        }
    }

    private void SetStatus(FolderTarget status, string deviceIdText)
    {
        lock (statusLock)
        {
            if (currentStatus != status)
            {
                currentStatus = status;
                if (statusChanged != null)
                    statusChanged(status, deviceIdText);
            }
        }
    }

    internal bool IsPrimaryScanEnabled()
    {
        return primaryScanEnabled;
    }

    internal void SetPrimaryScanEnabled(bool enabled)
    {
        primaryScanEnabled = enabled;
    }

    internal void SetPrimaryScanPaused(bool paused)
    {
        primaryScanPaused = paused;
    }

    internal void SetReconnectPaused(bool paused)
    {
        reconnectPaused = paused;
    }

    internal void SetRequiredDeviceId(int id)
    {
        lock (primaryLock)
        {
            requiredDeviceId = id;
        }
    }

    private int OpenPrimaryPort(string portName)
    {
        if (!primaryConnected)
        {
            try
            {
                primaryPort = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                primaryPort.DtrEnable = true;
                primaryPort.RtsEnable = true;
                primaryPort.ReadTimeout = 200;
                primaryPort.WriteTimeout = 200;
            }
            catch (Exception)
            {
                primaryConnected = false;
                return 0;
            }
        }
        try
        {
            if (!primaryPort.IsOpen)
            {
                primaryPort.Open();
                primaryPort.DiscardInBuffer();
                primaryPort.DiscardOutBuffer();
            }
            else
            {
                return 2;
            }
        }
        catch (Exception)
        {
            primaryConnected = false;
            return 1;
        }
        try
        {
            primaryPort.Write(ResourceStrings.GetString(-2118694172));
            Thread.Sleep(10);
            if (primaryPort.ReadExisting() == ResourceStrings.GetString(-2118694172))
            {
                echoSupported = true;
            }
            else
            {
                echoSupported = false;
            }
            primaryConnected = true;
            return 2;
        }
        catch (Exception)
        {
            primaryConnected = false;
            return 0;
        }
    }

    private void ClosePrimaryPort()
    {
        try
        {
            if (primaryPort != null)
            {
                if (primaryPort.IsOpen)
                {
                    primaryPort.Close();
                }
                primaryPort.Dispose();
            }
        }
        catch (Exception)
        {
            // As the device port has just been closed due to some errors,
            // so the following action is not required.
        }
    }

    private bool CheckPrimaryReady()
    {
        FolderTarget status = SendPrimaryPing();
        if (status == FolderTarget.Timeout)
        {
            status = SendPrimaryPing();
            if (status == FolderTarget.Connected)
            {
                return true;
            }
            return false;
        }
        Thread.Sleep(15);
        return true;
    }

    private FolderTarget SendPrimaryPing()
    {
        FolderTarget status;
        SendPrimaryCommand(new byte[] { 0xFA, 0x30 }, 6, out status);
        return status;
    }

    private int ReadPrimaryDeviceId(out FolderTarget status)
    {
        byte[] data = SendPrimaryCommand(new byte[] { 0xFA, 0x45 }, 4, out status);
        if (status == FolderTarget.Connected)
        {
            Array.Reverse(data);
            return BitConverter.ToInt32(data, 0);
        }
        return 0;
    }

    internal TimingRecord ReadMeasurement(bool reset)
    {
        double raw = double.NaN;
        double value = double.NaN;
        FolderTarget status;

        double auxiliary = double.NaN;
        lock (primaryLock)
        {
            if (primaryConnected)
            {
                raw = ReadPrimaryValue(out status);
                if (reset)
                {
                    value = System.Math.Truncate(raw * 100) / 100;
                    lastRawValue = raw;
                    filtering = false;
                    filteredValue = value;
                    filterHoldCount = 0;
                }
                else
                {
                    if (System.Math.Abs(lastRawValue - raw) >= 0.009)
                    {
                        value = System.Math.Truncate(raw * 100) / 100;
                        lastRawValue = raw;
                    }
                    else
                    {
                        value = System.Math.Truncate(lastRawValue * 100) / 100;
                    }
                    if (filtering == true)
                    {
                        if (value == filteredValue || filterHoldCount >= 3)
                        {
                            filteredValue = value;
                            filtering = false;
                            filterRising = false;
                            filterHoldCount = 0;
                        }
                        else if ((filterRising == true && value - filteredValue <= -0.009) || (filterRising == false && value - filteredValue >= 0.009))
                        {
                            value = filteredValue;
                            filtering = false;
                            filterRising = false;
                            filterHoldCount = 0;
                        }
                        else
                        {
                            value = filteredValue;
                            filterHoldCount++;
                        }
                    }
                    else if (value - filteredValue >= 0.009)
                    {
                        value = filteredValue;
                        filtering = true;
                        filterRising = true;
                    }
                    else if (value - filteredValue <= -0.009)
                    {
                        value = filteredValue;
                        filtering = true;
                        filterRising = false;
                    }
                }

                if (status == FolderTarget.Connected)
                {
                    auxiliary = ReadPrimaryAuxValue(out status);
                }

                if (status != FolderTarget.Connected)
                {
                    primaryConnected = false;
                    SetStatus(status, string.Empty);
                }
            }
        }
        TimingRecord record = new TimingRecord();
        record.SetTimestamp(DateTime.Now);
        record.SetLow(value);
        record.SetHigh(raw);
        record.SetMid(auxiliary);
        return record;
    }

    private double ReadPrimaryValue(out FolderTarget status)
    {
        byte[] data = SendPrimaryCommand(new byte[] { 0xFA, 0x49, 0x01 }, 5, out status);
        if (status == FolderTarget.Connected)
        {
            System.Array.Reverse(data);
            BitArray flags = new BitArray(new byte[] { data[0] });
            if (flags[1] == false && flags[7] == false)
            {
                return System.Math.Truncate((System.Math.Round(System.Math.Round(BitConverter.ToSingle(data, 1), 7) * 1000000)) / 1000);
            }
            return double.NaN;
        }
        return double.NaN;
    }

    private double ReadPrimaryAuxValue(out FolderTarget status)
    {
        byte[] data = SendPrimaryCommand(new byte[] { 0xFA, 0x49, 0x03 }, 5, out status);
        if (status == FolderTarget.Connected)
        {
            System.Array.Reverse(data);
            BitArray flags = new BitArray(new byte[] { data[0] });
            if (flags[3] == false && flags[7] == false)
            {
                return System.BitConverter.ToSingle(data, 1);
            }
            return double.NaN;
        }
        return double.NaN;
    }

    private byte[] SendPrimaryCommand(byte[] command, int dataLength, out FolderTarget status)
    {
        byte[] data = ExchangePrimaryCommand(command, dataLength, out status);
        if (status == FolderTarget.Busy)
        {
            status = SendPrimaryPing();
            if (status == FolderTarget.Connected)
            {
                data = ExchangePrimaryCommand(command, dataLength, out status);
            }
        }
        return data;
    }

    private byte[] ExchangePrimaryCommand(byte[] command, int dataLength, out FolderTarget status)
    {
        int offset;
        int expected = 0;
        offset = 0;
        byte[] response;
        int i;
        int length = command.Length;
        byte[] packet = new byte[length + 2];
        int packetLength = packet.Length;
        byte[] crc = AppUtilities.ComputeCrc16(command, 0, length);
        for (i = 0; i < length; i++)
        {
            packet[i] = command[i];
        }
        packet[packetLength - 2] = crc[0];
        packet[packetLength - 1] = crc[1];
        if (echoSupported)
        {
            expected = dataLength + packetLength + 4;
            offset = packetLength;
        }
        else
        {
            expected = dataLength + 4;
        }
        response = new byte[expected];
        try
        {
            primaryPort.ReadExisting();
            Thread.Sleep(1);
            primaryPort.Write(packet, 0, packetLength);
            for (i = 0; i < expected; i++)
            {
                response[i] = (byte)primaryPort.ReadByte();
                if (i == offset + 1 && response[i] > 0x7F)
                {
                    expected = offset + 5;
                }
            }
            status = FolderTarget.Connected;
        }
        catch (TimeoutException)
        {
            status = FolderTarget.Timeout;
        }
        catch (Exception)
        {
            status = FolderTarget.CommunicationError;
        }
        byte[] result = new byte[dataLength];
        if (status == FolderTarget.Connected)
        {
            crc = AppUtilities.ComputeCrc16(response, offset, expected - 2 - offset);
            if (crc[0] != response[expected - 2] || crc[1] != response[expected - 1])
            {
                status = FolderTarget.ChecksumError;
            }
            if (response[offset + 1] > 0x7F)
            {
                switch (response[offset + 2])
                {
                    case 0x01:
                        status = FolderTarget.InvalidCommand;
                        break;
                    case 0x02:
                        status = FolderTarget.InvalidParameter;
                        break;
                    case 0x03:
                        status = FolderTarget.ExecutionFailed;
                        break;
                    case 0x20:
                        status = FolderTarget.Busy;
                        break;
                    default:
                        break;
                }
            }
            if (response[offset] != command[0])
            {
                status = FolderTarget.InvalidResponse;
            }
            for (int j = offset + 2; j < expected - 2; j++)
            {
                result[j - offset - 2] = response[j];
            }
        }
        return result;
    }

    private bool ProbePrimaryDevice(bool reportErrors)
    {
        if (CheckPrimaryReady())
        {
            FolderTarget status;
            deviceId = ReadPrimaryDeviceId(out status);
            if (status == FolderTarget.Connected)
            {
                ReadPrimaryValue(out status);
            }
            if (status == FolderTarget.Connected)
            {
                if (requiredDeviceId != 0 && requiredDeviceId != deviceId)
                {
                    SetStatus(FolderTarget.IdMismatch, deviceId.ToString());
                }
                else
                {
                    SetStatus(FolderTarget.Connected, deviceId.ToString());
                }
                return true;
            }
            else
            {
                if (status == FolderTarget.ChecksumError || reportErrors)
                {
                    SetStatus(status, string.Empty);
                }
                return false;
            }
        }
        else
        {
            if (reportErrors)
            {
                SetStatus(FolderTarget.CommunicationError, string.Empty);
            }
            return false;
        }
    }

    internal DeviceState GetCurrentState()
    {
        lock (stateLock)
        {
            return currentState;
        }
    }

    private void SetState(DeviceState state)
    {
        lock (stateLock)
        {
            if (currentState != state)
            {
                currentState = state;
                if (stateChanged != null)
                    stateChanged(state);
            }
        }
    }

    internal bool IsSecondaryScanEnabled()
    {
        return secondaryScanEnabled;
    }

    internal void SetSecondaryScanEnabled(bool enabled)
    {
        secondaryScanEnabled = enabled;
    }

    internal void SetSecondaryScanPaused(bool paused)
    {
        secondaryScanPaused = paused;
    }

    internal void SetSecondaryMode(bool enabled)
    {
        secondaryMode = enabled;
    }

    private bool OpenSecondaryPort(string portName)
    {
        if (!secondaryConnected)
        {
            try
            {
                if (secondaryMode)
                {
                    secondaryPort = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                    secondaryPort.Handshake = Handshake.None;
                    secondaryPort.DtrEnable = false;
                    secondaryPort.ReceivedBytesThreshold = 11;
                    secondaryPort.DataReceived += (object sender, SerialDataReceivedEventArgs e) =>
                    {
                        if (secondaryConnected && secondaryMode == true && secondaryScanEnabled == true)
                        {
                            try
                            {
                                byte[] frame = new byte[11];
                                bool lockTaken = false;
                                try
                                {
                                    Monitor.Enter(secondaryLock, ref lockTaken);
                                    secondaryPort.Read(frame, 0, 11);
                                    if (frame[0] != 0xAA)
                                    {
                                        secondaryPort.DiscardInBuffer();
                                        return;
                                    }
                                }
                                finally
                                {
                                    if (lockTaken)
                                        Monitor.Exit(secondaryLock);
                                }

                                if (frame[1] == 0x57)
                                {
                                    SetState(DeviceState.Standby);
                                    secondaryValue = double.NaN;
                                    secondaryReadTime = DateTime.Now;
                                }
                                else if (frame[1] == 0x56)
                                {
                                    if (frame[2] != 0x04)
                                    {
                                        SetState(DeviceState.NotReady);
                                        secondaryValue = double.NaN;
                                        secondaryReadTime = DateTime.Now;
                                    }
                                    else
                                    {
                                        SetState(DeviceState.Connected);
                                        double sign = 0;
                                        if ((frame[4] & (0x01 << 2)) != 0)
                                        {
                                            sign = -1;
                                        }
                                        else
                                        {
                                            sign = 1;
                                        }
                                        secondaryValue = System.Math.Truncate((System.Convert.ToDouble(System.Text.Encoding.ASCII.GetString(frame, 5, 5), System.Globalization.CultureInfo.InvariantCulture) * 10)) / 10 * sign;
                                        secondaryReadTime = DateTime.Now;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                SetState(DeviceState.CommunicationError);
                                secondaryValue = double.NaN;
                            }
                        }
                    };
                }
                else
                {
                    secondaryPort = new SerialPort(portName, 4800, Parity.None, 8, StopBits.One);
                    secondaryPort.DtrEnable = true;
                }
                secondaryPort.RtsEnable = false;
                secondaryPort.ReadTimeout = 500;
                secondaryPort.WriteTimeout = 500;
            }
            catch (Exception)
            {
                secondaryConnected = false;
                return false;
            }
        }
        if (!secondaryPort.IsOpen)
        {
            try
            {
                secondaryPort.Open();
                secondaryPort.DiscardInBuffer();
                secondaryPort.DiscardOutBuffer();
                secondaryConnected = true;
                return true;
            }
            catch (Exception)
            {
                secondaryConnected = false;
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    private void CloseSecondaryPort()
    {
        try
        {
            if (secondaryPort != null)
            {
                if (secondaryPort.IsOpen)
                {
                    if (secondaryMode)
                    {
                        SendSecondaryControl(0x02);
                    }
                    secondaryPort.Close();
                }
                secondaryPort.Dispose();
            }
        }
        catch (Exception)
        {
            // As the device port has just been closed due to some errors,
            // so the following action is not required.
        }
    }

    internal TimingRecord ReadSecondaryMeasurement()
    {
        double value = double.NaN;
        DeviceState state;
        lock (secondaryLock)
        {
            if (secondaryConnected)
            {
                value = ReadSecondaryValue(out state);
                if (state != DeviceState.Connected)
                {
                    secondaryConnected = false;
                    SetState(state);
                }
            }
        }
        TimingRecord record = new TimingRecord();
        record.SetTimestamp(DateTime.Now);
        record.SetLow(value);
        return record;
    }

    private DeviceState SendSecondaryControl(byte code)
    {
        try
        {
            byte[] packet = new byte[3];
            packet[0] = 0x55;
            packet[1] = 0xAA;
            packet[2] = code;
            secondaryPort.Write(packet, 0, packet.Length);
            Thread.Sleep(50);
            return DeviceState.Connected;
        }
        catch (Exception)
        {
            return DeviceState.CommunicationError;
        }

    }

    private double ReadSecondaryValue(out DeviceState state)
    {
        if (secondaryMode)
        {
            if ((System.DateTime.Now - secondaryReadTime).TotalMilliseconds >= 1500)
            {
                state = DeviceState.Timeout;
                return double.NaN;
            }
            else
            {
                if (GetCurrentState() == DeviceState.NotReady || GetCurrentState() == DeviceState.Standby)
                {
                    state = GetCurrentState();
                }
                else
                {
                    state = DeviceState.Connected;
                }
                return secondaryValue;
            }
        }
        else
        {
            byte[] data = ExchangeSecondaryCommand(new byte[] { 0xFE, 0x00, 0x3D }, 9, out state);
            if (data.Length == 4)
            {
                double value;
                int code = AppUtilities.ConvertFromDms(data[0], data[1], data[2], data[3], out value);
                if (code == 0)
                {
                    state = DeviceState.Connected;
                    return value;
                }
                else if (code == 16363)
                {
                    state = DeviceState.OutOfRange;
                }
                else if (code == 16364)
                {
                    state = DeviceState.Stabilizing;
                }
                else if (code == 16371)
                {
                    state = DeviceState.SensorFault;
                }
                return double.NaN;
            }
            else
            {
                return double.NaN;
            }
        }
    }

    private bool ReadSecondaryStatus(out DeviceState state)
    {
        byte[] data = ExchangeSecondaryCommand(new byte[] { 0xFE, 0xF2, 0xED, 0x35, 0x00, 0x47 }, 9, out state);
        if (data.Length == 2)
        {
            ushort status = AppUtilities.PackUShort(data[0], data[1]);
            if (status == 0x15)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    private byte[] ExchangeSecondaryCommand(byte[] command, int responseLength, out DeviceState state)
    {
        byte[] response = new byte[responseLength];
        var commandLength = command.Length;
        try
        {
            secondaryPort.ReadExisting();
            Thread.Sleep(1);
            secondaryPort.Write(command, 0, commandLength);
            for (int i = 0; i < responseLength; i++)
            {
                response[i] = (byte)secondaryPort.ReadByte();
            }
            state = DeviceState.Connected;
        }
        catch (TimeoutException)
        {
            state = DeviceState.Timeout;
        }
        catch (Exception)
        {
            state = DeviceState.CommunicationError;
        }
        var length = commandLength;
        byte[] payload = new byte[response.Length - length];
        System.Array.Copy(response, length, payload, 0, payload.Length);
        byte[] result = new byte[payload.Length / 3 * 2];
        length = payload.Length;
        int target = 0;
        for (int i = 0; i < length; i += 3)
        {
            result[target] = payload[i];
            result[target + 1] = payload[i + 1];
            target += 2;
        }
        return result;
    }

    private bool ProbeSecondaryDevice(bool periodic)
    {
        DeviceState state;
        bool result;
        if (secondaryMode)
        {
            if (!periodic)
            {
                lock (secondaryLock)
                {
                    DeviceState sendState = SendSecondaryControl(0x01);
                    state = sendState;
                }
                Thread.Sleep(50);
                if (state != DeviceState.Connected)
                {
                    SetState(DeviceState.CommunicationError);
                    return false;
                }
            }
            else
            {
                if ((System.DateTime.Now - secondaryCheckTime).TotalMilliseconds < 1000.0)
                {
                    return true;
                }
            }
            lock (secondaryLock)
            {
                ReadSecondaryValue(out state);
            }
            secondaryCheckTime = System.DateTime.Now;
            if (state == DeviceState.Connected)
            {
                SetState(DeviceState.Connected);
                return true;
            }
            else
            {
                if (state == DeviceState.NotReady || state == DeviceState.Standby)
                {
                    return true;
                }
                else
                {
                    if (GetCurrentState() == DeviceState.Connected || GetCurrentState() == DeviceState.None)
                    {
                        SetState(DeviceState.Timeout);
                    }
                }
                return false;
            }
        }
        bool ready = true;
        lock (secondaryLock)
        {
            ReadSecondaryValue(out state);
        }
        if (state == DeviceState.Connected)
        {
            lock (secondaryLock)
            {
                ready = ReadSecondaryStatus(out state);
            }
        }
        if (state == DeviceState.Connected)
        {
            if (ready)
            {
                SetState(DeviceState.Connected);
            }
            else
            {
                SetState(DeviceState.NotReady);
            }
            result = true;
        }
        else if (state == DeviceState.PortError)
        {
            SetState(DeviceState.PortError);
            result = false;
        }
        else if (state == DeviceState.Timeout)
        {
            if (periodic)
            {
                SetState(DeviceState.Timeout);
            }
            result = false;
        }
        else if (state == DeviceState.OutOfRange)
        {
            SetState(DeviceState.OutOfRange);
            result = true;
        }
        else if (state == DeviceState.Stabilizing)
        {
            SetState(DeviceState.Stabilizing);
            result = true;
        }
        else if (state == DeviceState.SensorFault)
        {
            SetState(DeviceState.SensorFault);
            result = true;
        }
        else
        {
            if (periodic)
            {
                SetState(DeviceState.CommunicationError);
            }
            result = false;
        }
        return result;
    }

    private void PollingLoop()
    {
        int primaryCounter = 0;
        int secondaryCounter = 0;
        while (!stopRequested)
        {
            if (primaryScanEnabled && !primaryScanPaused)
            {
                ScanPrimary(ref primaryCounter);
            }
            if (secondaryScanEnabled && !secondaryScanPaused)
            {
                ScanSecondary(ref secondaryCounter);
            }
            if (!stopRequested)
            {
                Thread.Sleep(100);
            }
        }
        lock (primaryLock)
        {
            ClosePrimaryPort();
        }
        lock (secondaryLock)
        {
            CloseSecondaryPort();
        }
    }

    private void ScanPrimary(ref int counter)
    {
        if (currentStatus != FolderTarget.Connected && currentStatus != FolderTarget.IdMismatch)
        {
            if (reconnectPaused)
            {
                return;
            }
            counter = 0;
            List<string> candidates;
            lock (primaryLock)
            {
                ClosePrimaryPort();
            }
            primaryPortName = string.Empty;
            candidates = AppUtilities.FindRegistryValues(ResourceStrings.GetString(-2118694180), ResourceStrings.GetString(-2118694185));
            candidates.AddRange(AppUtilities.GetWmiProperties());
            bool portFound = false;
            foreach (string portName in SerialPort.GetPortNames())
            {
                if (stopRequested)
                {
                    break;
                }
                if (candidates.Contains(portName))
                {
                    portFound = true;
                    if (GetCurrentState() == DeviceState.Connected || GetCurrentState() == DeviceState.NotReady || GetCurrentState() == DeviceState.Stabilizing)
                    {
                        if (secondaryPortName == portName)
                        {
                            portFound = false;
                            continue;
                        }
                    }
                    int openResult;
                    lock (primaryLock)
                    {
                        openResult = OpenPrimaryPort(portName);
                        if (openResult == 2)
                        {
                            if (ProbePrimaryDevice(false))
                            {
                                primaryPortName = portName;
                                break;
                            }
                            else
                            {
                                primaryConnected = false;
                                ClosePrimaryPort();
                            }
                        }
                        else
                        {
                            ClosePrimaryPort();
                            if (openResult == 1)
                            {
                                portFound = false;
                            }
                        }
                    }
                }
            }
            if (!portFound && !stopRequested)
            {
                primaryConnected = false;
                SetStatus(FolderTarget.NoPortAvailable, string.Empty);
                return;
            }
            if (string.IsNullOrEmpty(primaryPortName) && !stopRequested)
            {
                primaryConnected = false;
                SetStatus(FolderTarget.NotFound, string.Empty);
                return;
            }
        }
        else if (!reconnectPaused)
        {
            counter++;
            if (counter % 5 == 0)
            {
                counter = 0;
                lock (primaryLock)
                {
                    if (!ProbePrimaryDevice(true))
                    {
                        ClosePrimaryPort();
                        primaryConnected = false;
                    }
                }
            }
        }
    }

    private void ScanSecondary(ref int counter)
    {
        if (GetCurrentState() != DeviceState.Connected && GetCurrentState() != DeviceState.NotReady && GetCurrentState() != DeviceState.Stabilizing)
        {
            counter = 0;
            List<string> candidates;
            lock (secondaryLock)
            {
                CloseSecondaryPort();
            }
            secondaryPortName = string.Empty;
            if (secondaryMode)
            {
                candidates = AppUtilities.FindRegistryValues(ResourceStrings.GetString(-2118694198), ResourceStrings.GetString(-2118694211));
            }
            else
            {
                candidates = AppUtilities.FindRegistryValues(ResourceStrings.GetString(-2118694180), ResourceStrings.GetString(-2118694185));
            }
            foreach (string portName in SerialPort.GetPortNames())
            {
                if (stopRequested)
                {
                    break;
                }
                if (candidates.Contains(portName))
                {
                    if (GetCurrentStatus() == FolderTarget.Connected || GetCurrentStatus() == FolderTarget.IdMismatch)
                    {
                        if (primaryPortName.Equals(portName))
                        {
                            continue;
                        }
                    }
                    bool opened;
                    lock (secondaryLock)
                    {
                        opened = OpenSecondaryPort(portName);
                    }
                    if (opened)
                    {
                        if (ProbeSecondaryDevice(false))
                        {
                            secondaryPortName = portName;
                            break;
                        }
                        else
                        {
                            secondaryConnected = false;
                            lock (secondaryLock)
                            {
                                CloseSecondaryPort();
                            }
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(secondaryPortName) && !stopRequested)
            {
                secondaryConnected = false;
                SetState(DeviceState.NotFound);
                return;
            }
        }
        else
        {
            counter++;
            if (counter % 5 == 0)
            {
                counter = 0;
                if (!ProbeSecondaryDevice(true))
                {
                    lock (secondaryLock)
                    {
                        CloseSecondaryPort();
                        secondaryConnected = false;
                    }
                }
            }
        }
    }

    internal void StartPolling()
    {
        stopRequested = false;
        if (pollingThread != null)
        {
            if (!pollingThread.IsAlive)
            {
                pollingThread = new Thread(PollingLoop);
                pollingThread.Name = ResourceStrings.GetString(-2118694224);
                pollingThread.Start();
            }
        }
        else
        {
            pollingThread = new Thread(PollingLoop);
            pollingThread.Name = ResourceStrings.GetString(-2118694224);
            pollingThread.Start();
        }
    }

    internal void StopPolling()
    {
        if (pollingThread != null)
        {
            stopRequested = true;
            if (pollingThread.IsAlive)
            {
                pollingThread.Join(2500);
            }
        }
    }

    private Thread pollingThread;
}
