using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Management;
using Microsoft.Win32;

/// <summary>
/// Shared helpers of the program: serial protocol arithmetic, port discovery, geometry, labels and files.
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

    /// <summary>
    /// The application directory with its trailing separator; callers append a name directly.
    /// </summary>
    public static string AppDirectory
    {
        get { return AppDomain.CurrentDomain.BaseDirectory; }
    }

    // Removed from the phone input and put between subtype label and variant; String.Replace
    // needs it non-empty.
    public const string ConfigValue = " ";

    public static double GetCircleArea(double d)
    {
        return Math.PI * d * d / 4;
    }

    public static double GetDiskArea(double d)
    {
        return GetCircleArea(d);
    }

    public static double GetRectangleArea(double length, double width)
    {
        return length * width;
    }

    public static double GetPerimeterCost(double length, double width, double height)
    {
        return 2 * (length + width) * height;
    }

    public static double GetLateralArea(double d, double h)
    {
        return Math.PI * d * h;
    }

    public static double GetCylinderVolume(double d, double h)
    {
        return GetCircleArea(d) * h;
    }

    /// <summary>
    /// Half the difference between the cylinder of the diameter at level L (the taper from d1 to d2
    /// over H) and the cylinder of d1; added to GetCylinderVolume(d1, L) it gives the mean of the two.
    /// </summary>
    public static double GetFrustumVolume(double d1, double d2, double height, double level)
    {
        double r = d1 / 2 + (d2 / 2 - d1 / 2) * level / height;
        return (Math.PI * r * r * level - GetCylinderVolume(d1, level)) / 2;
    }

    // The mean-of-two-cylinders rule: cylinder(d1, H) + frustum(d1, d2, H, H).
    public static double GetConeVolume(double d1, double d2, double height)
    {
        return Math.PI * height * (d1 * d1 + d2 * d2) / 8;
    }

    // Lateral area of the frustum from d1 to d2 over h, along its slant.
    public static double GetArcLength(double d1, double d2, double h)
    {
        return Math.PI * (d1 + d2) / 2 * Math.Sqrt((d2 - d1) / 2 * ((d2 - d1) / 2) + h * h);
    }

    // The cone's lateral area and top ring; the cone replaces up to floorArea of the floor.
    public static double GetArcLength(double d1, double d2, double h, double floorArea)
    {
        return GetArcLength(d1, d2, h) + GetCircleArea(d2) - Math.Min(GetCircleArea(d1), floorArea);
    }

    // The code gives no formula: 60 s per started square metre, at least 60.
    public static int GetPeriodBufferSize(double area)
    {
        return Math.Max(60, 60 * (int)Math.Ceiling(area));
    }

    // The code gives no formula: twice the period of GetPeriodBufferSize.
    public static int GetDoubleBufferSize(double area)
    {
        return 2 * GetPeriodBufferSize(area);
    }

    // The code gives no formula: rounded up to a multiple of 10.
    public static int RoundToStep(int value)
    {
        return (int)Math.Ceiling(value / 10.0) * 10;
    }

    public static string FormatMinutesSeconds(int seconds)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    public static string Truncate(string text, int max)
    {
        return text.Length > max ? text.Substring(0, max) : text;
    }

    public static bool IsAllDigits(string text)
    {
        foreach (char c in text)
        {
            if (c < '0' || c > '9')
            {
                return false;
            }
        }
        return true;
    }

    // Aliased enum values print an unspecified name, so each value maps to one fixed name.
    public static string GetTypeLabel(TestKind kind)
    {
        switch (kind)
        {
            case TestKind.Wasserdruckpruefung: return nameof(TestKind.Wasserdruckpruefung);
            case TestKind.Volumenstrompruefung: return nameof(TestKind.Volumenstrompruefung);
            case TestKind.Gegenstrompruefung: return nameof(TestKind.Gegenstrompruefung);
            case TestKind.Leistungspruefung: return nameof(TestKind.Leistungspruefung);
        }
        return ((int)kind).ToString(CultureInfo.InvariantCulture);
    }

    public static string GetSubTypeLabel(TestKind kind, int subType)
    {
        return subType.ToString(CultureInfo.InvariantCulture);
    }

    // The report template key.
    public static string GetFlagLabel(TestKind kind, int subType)
    {
        return GetTypeLabel(kind) + GetSubTypeLabel(kind, subType);
    }

    public static string GetStatusText(PaperSize status)
    {
        switch (status)
        {
            case PaperSize.Pruefen: return nameof(PaperSize.Pruefen);
            case PaperSize.Ok: return nameof(PaperSize.Ok);
            case PaperSize.Nicht_Ok: return nameof(PaperSize.Nicht_Ok);
            case PaperSize.Aborted: return nameof(PaperSize.Aborted);
        }
        return ((int)status).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Loads the whole image into memory and releases the file, so callers may delete or
    /// overwrite it while it is shown; null when it cannot be read.
    /// </summary>
    public static Image LoadBitmap(string path)
    {
        try
        {
            using (Image image = Image.FromFile(path))
            {
                return new Bitmap(image);
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    // Fits the image into maxWidth x maxHeight keeping its aspect ratio; never enlarges it.
    public static Image ResizeImage(Image source, int maxWidth, int maxHeight, out int width, out int height)
    {
        double scale = Math.Min(1.0, Math.Min((double)maxWidth / source.Width, (double)maxHeight / source.Height));
        width = Math.Max(1, (int)Math.Round(source.Width * scale));
        height = Math.Max(1, (int)Math.Round(source.Height * scale));
        return new Bitmap(source, width, height);
    }

    // The path the readers build for image slot `slot` of a record (MainForm ExportImages).
    public static bool SaveImageWithSuffix(Image image, long recordId, int slot)
    {
        return SaveAsJpeg(image, AppDirectory + ResourceStrings.GetString(-2118660670) + recordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660468) + slot.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412));
    }

    // The record's chart picture, the file DeletePage removes and the report shows.
    public static bool SaveJpeg(Image image, long id)
    {
        return SaveAsJpeg(image, AppDirectory + ResourceStrings.GetString(-2118660392) + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412));
    }

    private static bool SaveAsJpeg(Image image, string path)
    {
        try
        {
            image.Save(path, ImageFormat.Jpeg);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static Image CropImage(Image image, Rectangle area)
    {
        Bitmap result = new Bitmap(area.Width, area.Height);
        using (Graphics g = Graphics.FromImage(result))
        {
            g.DrawImage(image, new Rectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
        }
        return result;
    }

    /// <summary>
    /// Writes the timing report of a saved record to its data file (the one DeletePage removes),
    /// headed by the prefixed record number as the report prints it; false on any failure.
    /// </summary>
    public static bool ExportReport(string text, CacheEntry entry, string prefix)
    {
        try
        {
            string id = entry.Id.ToString(CultureInfo.InvariantCulture);
            File.WriteAllText(AppDirectory + ResourceStrings.GetString(-2118660417) + id + ResourceStrings.GetString(-2118660440), prefix + ResourceStrings.GetString(-2118662264) + id + Environment.NewLine + text);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    // Bytes of all files in the folder and its subfolders; 0 when it is missing.
    public static long GetFolderSize(string path)
    {
        return SumLengths(path, SearchOption.AllDirectories);
    }

    // Bytes of the files directly in the folder, as the backup takes them; 0 when it is missing.
    public static long GetDirectorySize(string path)
    {
        return SumLengths(path, SearchOption.TopDirectoryOnly);
    }

    private static long SumLengths(string path, SearchOption option)
    {
        long size = 0;
        if (Directory.Exists(path))
        {
            foreach (FileInfo file in new DirectoryInfo(path).GetFiles("*", option))
            {
                size += file.Length;
            }
        }
        return size;
    }

    public static long GetFileLength(string path)
    {
        return File.Exists(path) ? new FileInfo(path).Length : 0;
    }

    public static bool HasWriteAccess(string folder)
    {
        try
        {
            string path = Path.Combine(folder, Path.GetRandomFileName());
            File.WriteAllText(path, string.Empty);
            File.Delete(path);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
