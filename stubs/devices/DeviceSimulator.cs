// Device stand-in: simulates the two serial measuring devices that SerialDeviceMonitor talks to,
// the pressure transmitter and the secondary meter, from that file's protocol code. socat runs one
// instance per device with its pty on stdin/stdout: "mono DeviceSimulator.exe transmitter|meter <value file>".
// The transmitter's line echoes every byte it receives (a 2-wire RS-485 adapter), which the program's
// echo probe detects; the meter repeats a polled command at the start of its answer (the program skips
// that many bytes) and does not echo, so its streamed frames stay aligned. Readings and switches come from
// the value file (key=value lines), read again on every request:
//   pressure, auxiliary (transmitter floats), secondary (meter reading), serial (transmitter serial number),
//   status (the transmitter's status byte sent with each reading),
//   transmitter = ok|checksum|busy|failed|stopped, meter = ok|notready|outofrange|stabilizing|sensorfault|standby|stopped
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

internal static class DeviceSimulator
{
    private static readonly Dictionary<string, string> values = new Dictionary<string, string>
    {
        { "pressure", "0" }, { "auxiliary", "0" }, { "secondary", "0" }, { "serial", "1000001" },
        { "status", "0" }, { "transmitter", "ok" }, { "meter", "ok" }
    };
    private static readonly Stream output = Console.OpenStandardOutput();
    private static string valueFile;
    private static readonly AutoResetEvent streamStart = new AutoResetEvent(false);
    private static volatile bool streaming;

    private static void Main(string[] args)
    {
        valueFile = args[1];
        bool meter = args[0] == "meter";
        if (meter)
        {
            new Thread(StreamFrames) { IsBackground = true }.Start();
        }
        Stream input = Console.OpenStandardInput();
        List<byte> received = new List<byte>();
        byte[] buffer = new byte[256];
        int count;
        while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            received.AddRange(buffer.Take(count));
            if (meter)
            {
                MeterRequest(received);
            }
            else
            {
                Send(buffer.Take(count).ToArray());
                TransmitterRequest(received);
            }
        }
    }

    private static void Send(byte[] data)
    {
        lock (output)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
        }
    }

    // Missing keys (a file being rewritten) keep their last value.
    private static string Get(string key)
    {
        lock (values)
        {
            try
            {
                foreach (string line in File.ReadAllLines(valueFile))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
            }
            catch (IOException)
            {
            }
            return values[key];
        }
    }

    private static double Number(string key)
    {
        return double.Parse(Get(key), CultureInfo.InvariantCulture);
    }

    private static byte[] BigEndian(byte[] bytes)
    {
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
        }
        return bytes;
    }

    // Frame: FA, command byte, parameter bytes, CRC (high byte first). Answer: FA, command byte, data,
    // CRC; an error answer has the command byte | 0x80 and one error code.
    private static void TransmitterRequest(List<byte> received)
    {
        while ((received.Count > 0 && received[0] != 0xFA) || received.Count > 5)
        {
            received.RemoveAt(0);
        }
        int length = received.Count;
        if (length < 4 || !received.Skip(length - 2).SequenceEqual(Crc(received, length - 2)))
        {
            return;
        }
        byte[] command = received.Take(length - 2).ToArray();
        received.Clear();
        string mode = Get("transmitter");
        if (mode == "stopped")
        {
            return;
        }
        byte[] data;
        int error = 0;
        if (command[1] == 0x30 && length == 4)
        {
            data = new byte[6]; // the program does not look at the ping data
        }
        else if (mode == "busy" || mode == "failed")
        {
            // a busy or failing device still answers the ping
            error = mode == "busy" ? 0x20 : 0x03;
            data = null;
        }
        else if (command[1] == 0x45 && length == 4)
        {
            data = BigEndian(BitConverter.GetBytes(int.Parse(Get("serial"), CultureInfo.InvariantCulture)));
        }
        else if (command[1] == 0x49 && length == 5 && (command[2] == 0x01 || command[2] == 0x03))
        {
            float reading = (float)Number(command[2] == 0x01 ? "pressure" : "auxiliary");
            data = BigEndian(BitConverter.GetBytes(reading)).Concat(new[] { (byte)Number("status") }).ToArray();
        }
        else
        {
            error = command[1] == 0x49 ? 0x02 : 0x01;
            data = null;
        }
        List<byte> reply = new List<byte> { 0xFA, command[1] };
        if (error != 0)
        {
            reply[1] |= 0x80;
            reply.Add((byte)error);
        }
        else
        {
            reply.AddRange(data);
        }
        byte[] crc = Crc(reply, reply.Count);
        if (mode == "checksum")
        {
            crc[1] ^= 0xFF;
        }
        reply.AddRange(crc);
        Send(reply.ToArray());
    }

    // The same CRC as AppUtilities.ComputeCrc16: reflected 0xA001, start 0xFFFF, high byte first.
    private static byte[] Crc(List<byte> data, int count)
    {
        ushort crc = 0xFFFF;
        for (int i = 0; i < count; i++)
        {
            crc ^= data[i];
            for (int bit = 0; bit < 8; bit++)
            {
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
        }
        return new[] { (byte)(crc >> 8), (byte)crc };
    }

    private static bool EndsWith(List<byte> received, params byte[] command)
    {
        return received.Count >= command.Length && received.Skip(received.Count - command.Length).SequenceEqual(command);
    }

    // Polled mode answers the command and then 3-byte groups (two data bytes and one the program skips):
    // the reading as status word 0x8000 or an error code plus a signed value in tenths, or the ready word
    // 0x0015. 55 AA 01 starts the streaming mode, 55 AA 02 or a polled command stops it.
    private static void MeterRequest(List<byte> received)
    {
        string mode = Get("meter");
        byte[] value = { 0xFE, 0x00, 0x3D };
        byte[] ready = { 0xFE, 0xF2, 0xED, 0x35, 0x00, 0x47 };
        if (EndsWith(received, 0x55, 0xAA, 0x01) || EndsWith(received, 0x55, 0xAA, 0x02))
        {
            streaming = received[received.Count - 1] == 0x01;
            streamStart.Set();
        }
        else if (EndsWith(received, value) || EndsWith(received, ready))
        {
            streaming = false;
            int status = mode == "outofrange" ? 16363 : mode == "stabilizing" ? 16364 : mode == "sensorfault" ? 16371 : 0x8000;
            int tenths = (int)Math.Round(Number("secondary") * 10);
            byte[] answer = EndsWith(received, value)
                ? value.Concat(new byte[] { (byte)(status >> 8), (byte)status, 0, (byte)(tenths >> 8), (byte)tenths, 0 }).ToArray()
                : ready.Concat(new byte[] { 0, (byte)(mode == "notready" || mode == "standby" ? 0 : 0x15), 0 }).ToArray();
            if (mode != "stopped")
            {
                Send(answer);
            }
        }
        else
        {
            if (received.Count > 16)
            {
                received.RemoveRange(0, received.Count - 6);
            }
            return;
        }
        received.Clear();
    }

    // Streaming frame: AA, 0x56 measuring or 0x57 standby, 0x04 when ready, 0, sign in bit 2,
    // five ASCII characters of the value, 0.
    private static void StreamFrames()
    {
        while (true)
        {
            streamStart.WaitOne(200);
            string mode = Get("meter");
            if (!streaming || mode == "stopped")
            {
                continue;
            }
            double reading = Number("secondary");
            byte[] frame = new byte[11];
            frame[0] = 0xAA;
            frame[1] = (byte)(mode == "standby" ? 0x57 : 0x56);
            frame[2] = (byte)(mode == "ok" ? 0x04 : 0);
            frame[4] = (byte)(reading < 0 ? 0x04 : 0);
            System.Text.Encoding.ASCII.GetBytes(Math.Abs(reading).ToString("000.0", CultureInfo.InvariantCulture), 0, 5, frame, 5);
            Send(frame);
        }
    }
}
