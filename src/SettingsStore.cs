using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// The program's settings, one object per process, kept as key=value lines in a plain file of the
/// application directory. Job threads and the UI thread share it, so every access takes the lock.
/// </summary>
internal sealed class SettingsStore
{
    private static readonly Lazy<SettingsStore> instance = new Lazy<SettingsStore>(() => new SettingsStore(AppUtilities.AppDirectory + "settings.txt"));

    private readonly object syncLock = new object();

    private readonly Dictionary<string, string> values = new Dictionary<string, string>();

    private readonly string path;

    internal SettingsStore(string path)
    {
        this.path = path;
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    this.values[line.Substring(0, split)] = Regex.Unescape(line.Substring(split + 1));
                }
            }
        }
    }

    public static SettingsStore GetInstance()
    {
        return instance.Value;
    }

    private string Get(string key, string fallback)
    {
        lock (this.syncLock)
        {
            string value;
            return this.values.TryGetValue(key, out value) ? value : fallback;
        }
    }

    private void Set(string key, string value)
    {
        lock (this.syncLock)
        {
            this.values[key] = value;
        }
    }

    private double GetDouble(string key, double fallback)
    {
        return double.Parse(Get(key, fallback.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    private void SetDouble(string key, double value)
    {
        Set(key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    private long GetLong(string key, long fallback)
    {
        return long.Parse(Get(key, fallback.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    private void SetLong(string key, long value)
    {
        Set(key, value.ToString(CultureInfo.InvariantCulture));
    }

    // Writes every value; backslashes and line breaks are escaped so each value stays one line.
    public void Save()
    {
        List<string> lines = new List<string>();
        lock (this.syncLock)
        {
            foreach (KeyValuePair<string, string> pair in this.values)
            {
                lines.Add(pair.Key + "=" + pair.Value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n"));
            }
            File.WriteAllLines(this.path, lines);
        }
    }


    public string GetLine1()
    {
        return Get("Line1", string.Empty);
    }

    public void SetLine1(string value)
    {
        Set("Line1", value);
    }

    public string GetLine2()
    {
        return Get("Line2", string.Empty);
    }

    public void SetLine2(string value)
    {
        Set("Line2", value);
    }

    public string GetPhone()
    {
        return Get("Phone", string.Empty);
    }

    public void SetPhone(string value)
    {
        Set("Phone", value);
    }

    public string GetLine3()
    {
        return Get("Line3", string.Empty);
    }

    public void SetLine3(string value)
    {
        Set("Line3", value);
    }

    public string GetLine4()
    {
        return Get("Line4", string.Empty);
    }

    public void SetLine4(string value)
    {
        Set("Line4", value);
    }






    public string GetLogoFile()
    {
        return Get("LogoFile", string.Empty);
    }

    public void SetLogoFile(string value)
    {
        Set("LogoFile", value);
    }


    public void SetLogoWidth(int value)
    {
        SetLong("LogoWidth", value);
    }

    public int GetLogoWidth()
    {
        return (int)GetLong("LogoWidth", 0);
    }

    public void SetLogoHeight(int value)
    {
        SetLong("LogoHeight", value);
    }

    public int GetLogoHeight()
    {
        return (int)GetLong("LogoHeight", 0);
    }

    // Not the logo by default: with no logo file stored the settings page would copy "" (Image is 0).
    public Header GetHeaderKind()
    {
        return (Header)GetLong("HeaderKind", 1);
    }

    public void SetHeaderKind(Header value)
    {
        SetLong("HeaderKind", (long)value);
    }


    public Footer GetFooterKind()
    {
        return (Footer)GetLong("FooterKind", 0);
    }

    public void SetFooterKind(Footer value)
    {
        SetLong("FooterKind", (long)value);
    }

    // The next record number; the settings page rejects 0.
    public long GetPageCount()
    {
        return GetLong("PageCount", 1);
    }

    public void SetPageCount(long value)
    {
        SetLong("PageCount", value);
    }



    public string GetFooterText()
    {
        return Get("FooterText", string.Empty);
    }

    public void SetFooterText(string value)
    {
        Set("FooterText", value);
    }


    public bool GetExtraOption()
    {
        return Get("ExtraOption", bool.FalseString) == bool.TrueString;
    }

    public void SetExtraOption(bool value)
    {
        Set("ExtraOption", value.ToString());
    }


    public string GetDataPath()
    {
        return Get("DataPath", string.Empty);
    }

    public void SetDataPath(string value)
    {
        Set("DataPath", value);
    }

    // A fresh file holds the running version, so no upgrade step runs.
    public string GetProgramVersion()
    {
        return Get("Version", Application.ProductVersion);
    }

    public void SetProgramVersion(string value)
    {
        Set("Version", value);
    }

    public string GetDeviceText()
    {
        return Get("DeviceText", string.Empty);
    }

    public void SetDeviceText(string value)
    {
        Set("DeviceText", value);
    }

    public void SetPressureDeviceText(string value)
    {
        Set("PressureDeviceText", value);
    }

    public string GetPressureDeviceText()
    {
        return Get("PressureDeviceText", string.Empty);
    }

    public void SetStringSetting2(string value)
    {
        Set("StringSetting2", value);
    }

    public void SetPressureLimit(double value)
    {
        SetDouble("PressureLimit", value);
    }

    public double GetPressureLimit()
    {
        return GetDouble("PressureLimit", 420);
    }

    public void SetDoubleSetting3(double value)
    {
        SetDouble("DoubleSetting3", value);
    }

    public double GetFlowLimit()
    {
        return GetDouble("FlowLimit", 0);
    }
}
