using System;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;

/// <summary>
/// Shared helpers of the program: serial protocol arithmetic and port discovery.
/// </summary>
internal static class AppUtilities
{
    // Serial ports of USB adapters as WMI lists them; the project's own query text.
    private const string SerialPortQuery = "SELECT DeviceID FROM Win32_SerialPort";

    /// <summary>
    /// CRC-16 with the reflected polynomial 0xA001 and start value 0xFFFF; element 0 is the high byte.
    /// </summary>
    public static byte[] ComputeCrc16(byte[] data, int offset, int count)
    {
        ushort crc = 0xFFFF;
        for (int i = offset; i < offset + count; i++)
        {
            crc ^= data[i];
            for (int bit = 0; bit < 8; bit++)
            {
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
        }
        return new byte[] { (byte)(crc >> 8), (byte)crc };
    }

    /// <summary>
    /// b0 b1 are a big-endian status word, b2 b3 a big-endian signed value in tenths. 0x8000 marks a
    /// valid reading (0 is returned); the meter's error codes come back as they are, and anything
    /// else, the zeros of a timed-out exchange included, gives -1.
    /// </summary>
    public static int ConvertFromDms(byte b0, byte b1, byte b2, byte b3, out double value)
    {
        int status = PackUShort(b0, b1);
        value = double.NaN;
        if (status == 0x8000)
        {
            value = (short)PackUShort(b2, b3) / 10.0;
            return 0;
        }
        if (status == 16363 || status == 16364 || status == 16371)
        {
            return status;
        }
        return -1;
    }

    public static ushort PackUShort(byte a, byte b)
    {
        return (ushort)((a << 8) | b);
    }

    /// <summary>
    /// String values named valueName in HKLM\keyPath and its subkeys; empty when the key is missing.
    /// </summary>
    public static List<string> FindRegistryValues(string keyPath, string valueName)
    {
        List<string> values = new List<string>();
        try
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                CollectValues(key, valueName, values);
            }
        }
        catch (Exception)
        {
        }
        return values;
    }

    private static void CollectValues(RegistryKey key, string valueName, List<string> values)
    {
        if (key == null)
        {
            return;
        }
        string value = key.GetValue(valueName) as string;
        if (!string.IsNullOrEmpty(value))
        {
            values.Add(value);
        }
        foreach (string name in key.GetSubKeyNames())
        {
            using (RegistryKey subKey = key.OpenSubKey(name))
            {
                CollectValues(subKey, valueName, values);
            }
        }
    }

    public static IEnumerable<string> GetWmiProperties()
    {
        List<string> ports = new List<string>();
        try
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(SerialPortQuery))
            {
                foreach (ManagementBaseObject port in searcher.Get())
                {
                    ports.Add(Convert.ToString(port["DeviceID"]));
                }
            }
        }
        catch (Exception)
        {
        }
        return ports;
    }
}
