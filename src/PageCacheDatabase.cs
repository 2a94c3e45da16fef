using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;

internal sealed class PageCacheDatabase
{
    private static readonly Lazy<PageCacheDatabase> instance;
    private SQLiteConnection connection;
    private bool isOpen;
    private SettingsStore settings;
    private static Func<PageCacheDatabase> factory;
    private readonly object syncRoot = new object();

    static PageCacheDatabase()
    {
        if (PageCacheDatabase.factory == null)
        {
            PageCacheDatabase.factory = new Func<PageCacheDatabase>(PageCacheDatabase.CreateInstance);
        }
        PageCacheDatabase.instance = new Lazy<PageCacheDatabase>(PageCacheDatabase.factory);
    }

    private PageCacheDatabase()
    {
        this.isOpen = false;
        this.settings = SettingsStore.GetInstance();
    }

    public static PageCacheDatabase GetInstance()
    {
        return PageCacheDatabase.instance.Value;
    }

    internal bool TryOpen()
    {
        bool result;
        lock (this.syncRoot)
        {
            if (!this.isOpen)
            {
                try
                {
                    this.connection = new SQLiteConnection(ResourceStrings.GetString(-2118656518) + AppUtilities.AppDirectory + ResourceStrings.GetString(-2118656539));
                    this.connection.Open();
                    this.isOpen = true;
                    result = true;
                    return result;
                }
                catch (Exception)
                {
                    result = false;
                    return result;
                }
            }
            result = true;
        }
        return result;
    }

    internal void Close2()
    {
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                try
                {
                    this.connection.Close();
                    this.connection.Dispose();
                    this.connection = null;
                    this.isOpen = false;
                }
                catch (Exception)
                {
                }
            }
        }
    }

    internal Dictionary<long, CacheEntry> LoadAllPages()
    {
        Dictionary<long, CacheEntry> result = null;
        Dictionary<long, CacheEntry> result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                try
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656566);
                        using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                        {
                            bool hasRows = sQLiteDataReader.HasRows;
                            if (hasRows)
                            {
                                result = new Dictionary<long, CacheEntry>();
                                while (sQLiteDataReader.Read())
                                {
                                    CacheEntry entry = new CacheEntry();
                                    entry.Id = sQLiteDataReader.GetInt64(0);
                                    entry.Status = (PaperSize)sQLiteDataReader.GetInt32(1);
                                    entry.TestType = (TestKind)sQLiteDataReader.GetInt32(2);
                                    entry.SubType = sQLiteDataReader.GetInt32(3);
                                    entry.Name = sQLiteDataReader.GetString(4);
                                    entry.UserNumber = sQLiteDataReader.GetInt32(5);
                                    entry.Remarks = sQLiteDataReader.GetString(6);
                                    entry.CategoryId = sQLiteDataReader.GetInt64(7);
                                    entry.DeviceName = sQLiteDataReader.GetString(8);
                                    entry.Note1 = sQLiteDataReader.GetString(9);
                                    entry.Note2 = sQLiteDataReader.GetString(10);
                                    entry.MeasurementDate = sQLiteDataReader.GetDateTime(11);
                                    entry.HeaderText1 = sQLiteDataReader.GetString(12);
                                    entry.HeaderText2 = sQLiteDataReader.GetString(13);
                                    entry.SecondaryDate = sQLiteDataReader.GetDateTime(14);
                                    entry.Description1 = sQLiteDataReader.GetString(15);
                                    entry.Description2 = sQLiteDataReader.GetString(16);
                                    entry.Description3 = sQLiteDataReader.GetString(17);
                                    entry.Description4 = sQLiteDataReader.GetString(18);
                                    entry.Remark1 = sQLiteDataReader.GetString(19);
                                    entry.Remark2 = sQLiteDataReader.GetString(20);
                                    entry.Remark3 = sQLiteDataReader.GetString(21);
                                    entry.Remark4 = sQLiteDataReader.GetString(22);
                                    entry.CalmingDuration = sQLiteDataReader.GetInt32(23);
                                    entry.TestDuration = sQLiteDataReader.GetInt32(24);
                                    entry.Toggle = (sQLiteDataReader.GetBoolean(25) ? ToggleState.On : ToggleState.Off);
                                    entry.WaterSurfaceArea = sQLiteDataReader.GetDouble(26);
                                    entry.StartPressure = sQLiteDataReader.GetDouble(27);
                                    entry.LastPressure = sQLiteDataReader.GetDouble(28);
                                    entry.PressureDrop = sQLiteDataReader.GetDouble(29);
                                    entry.LossVolume = sQLiteDataReader.GetDouble(30);
                                    entry.Value5 = sQLiteDataReader.GetDouble(31);
                                    entry.CalmingElapsed = sQLiteDataReader.GetInt32(32);
                                    entry.TestElapsed = sQLiteDataReader.GetInt32(33);
                                    entry.StartMidReading = sQLiteDataReader.GetDouble(34);
                                    entry.PeakPressure = sQLiteDataReader.GetDouble(35);
                                    entry.LastModified = sQLiteDataReader.GetDateTime(36);
                                    entry.aoa = sQLiteDataReader.GetString(37);
                                    if (entry.TestType == TestKind.Link || entry.TestType == TestKind.Layout)
                                    {
                                        this.LoadPageMeta(ref entry);
                                    }
                                    else
                                    {
                                        if (entry.TestType == TestKind.Image)
                                        {
                                            this.LoadImageInfo(ref entry);
                                        }
                                        else
                                        {
                                            if (entry.TestType == TestKind.Text)
                                            {
                                                this.LoadTextInfo(ref entry);
                                            }
                                        }
                                    }
                                    this.LoadLayers(ref entry);
                                    result.Add(entry.Id, entry);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            result2 = result;
        }
        return result2;
    }

    internal Dictionary<long, CacheEntry> LoadPages(string condition)
    {
        Dictionary<long, CacheEntry> result = null;
        Dictionary<long, CacheEntry> result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                try
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656593) + condition;
                        using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                        {
                            bool hasRows = sQLiteDataReader.HasRows;
                            if (hasRows)
                            {
                                result = new Dictionary<long, CacheEntry>();
                                while (sQLiteDataReader.Read())
                                {
                                    CacheEntry entry = new CacheEntry();
                                    entry.Id = sQLiteDataReader.GetInt64(0);
                                    entry.Status = (PaperSize)sQLiteDataReader.GetInt32(1);
                                    entry.TestType = (TestKind)sQLiteDataReader.GetInt32(2);
                                    entry.SubType = sQLiteDataReader.GetInt32(3);
                                    entry.Name = sQLiteDataReader.GetString(4);
                                    entry.UserNumber = sQLiteDataReader.GetInt32(5);
                                    entry.Remarks = sQLiteDataReader.GetString(6);
                                    entry.CategoryId = sQLiteDataReader.GetInt64(7);
                                    entry.DeviceName = sQLiteDataReader.GetString(8);
                                    entry.Note1 = sQLiteDataReader.GetString(9);
                                    entry.Note2 = sQLiteDataReader.GetString(10);
                                    entry.MeasurementDate = sQLiteDataReader.GetDateTime(11);
                                    entry.HeaderText1 = sQLiteDataReader.GetString(12);
                                    entry.HeaderText2 = sQLiteDataReader.GetString(13);
                                    entry.SecondaryDate = sQLiteDataReader.GetDateTime(14);
                                    entry.Description1 = sQLiteDataReader.GetString(15);
                                    entry.Description2 = sQLiteDataReader.GetString(16);
                                    entry.Description3 = sQLiteDataReader.GetString(17);
                                    entry.Description4 = sQLiteDataReader.GetString(18);
                                    entry.Remark1 = sQLiteDataReader.GetString(19);
                                    entry.Remark2 = sQLiteDataReader.GetString(20);
                                    entry.Remark3 = sQLiteDataReader.GetString(21);
                                    entry.Remark4 = sQLiteDataReader.GetString(22);
                                    entry.CalmingDuration = sQLiteDataReader.GetInt32(23);
                                    entry.TestDuration = sQLiteDataReader.GetInt32(24);
                                    entry.Toggle = (sQLiteDataReader.GetBoolean(25) ? ToggleState.On : ToggleState.Off);
                                    entry.WaterSurfaceArea = sQLiteDataReader.GetDouble(26);
                                    entry.StartPressure = sQLiteDataReader.GetDouble(27);
                                    entry.LastPressure = sQLiteDataReader.GetDouble(28);
                                    entry.PressureDrop = sQLiteDataReader.GetDouble(29);
                                    entry.LossVolume = sQLiteDataReader.GetDouble(30);
                                    entry.Value5 = sQLiteDataReader.GetDouble(31);
                                    entry.CalmingElapsed = sQLiteDataReader.GetInt32(32);
                                    entry.TestElapsed = sQLiteDataReader.GetInt32(33);
                                    entry.StartMidReading = sQLiteDataReader.GetDouble(34);
                                    entry.PeakPressure = sQLiteDataReader.GetDouble(35);
                                    entry.LastModified = sQLiteDataReader.GetDateTime(36);
                                    entry.aoa = sQLiteDataReader.GetString(37);
                                    if (entry.TestType == TestKind.Link || entry.TestType == TestKind.Layout)
                                    {
                                        this.LoadPageMeta(ref entry);
                                    }
                                    else
                                    {
                                        if (entry.TestType == TestKind.Image)
                                        {
                                            this.LoadImageInfo(ref entry);
                                        }
                                        else
                                        {
                                            if (entry.TestType == TestKind.Text)
                                            {
                                                this.LoadTextInfo(ref entry);
                                            }
                                        }
                                    }
                                    this.LoadLayers(ref entry);
                                    result.Add(entry.Id, entry);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            result2 = result;
        }
        return result2;
    }

    private void LoadPageMeta(ref CacheEntry entry)
    {
        entry.GeneralDetails = new PageMeta();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656629) + entry.Id.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.GeneralDetails.Id = sQLiteDataReader.GetInt64(0);
                        entry.GeneralDetails.RecordId = sQLiteDataReader.GetInt64(1);
                        entry.GeneralDetails.Text1 = sQLiteDataReader.GetString(2);
                        entry.GeneralDetails.Text2 = sQLiteDataReader.GetString(3);
                        entry.GeneralDetails.Text3 = sQLiteDataReader.GetString(4);
                        entry.GeneralDetails.Number1 = sQLiteDataReader.GetInt32(5);
                        entry.GeneralDetails.Number2 = sQLiteDataReader.GetInt32(6);
                        entry.GeneralDetails.Category = (sQLiteDataReader.GetBoolean(7) ? CategoryKind.Included : CategoryKind.Excluded);
                        entry.GeneralDetails.Text4 = sQLiteDataReader.GetString(8);
                        entry.GeneralDetails.Scope = (ScopeKind)sQLiteDataReader.GetInt32(9);
                    }
                }
            }
        }
        if (entry.TestType == TestKind.Link)
        {
            this.LoadLinkInfo(ref entry);
        }
        else
        {
            if (entry.TestType == TestKind.Layout)
            {
                this.LoadLayoutInfo(ref entry);
            }
        }
    }

    private void LoadLinkInfo(ref CacheEntry entry)
    {
        entry.KindADetails = new LinkInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656941) + entry.Id.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.KindADetails.Id = sQLiteDataReader.GetInt64(0);
                        entry.KindADetails.RecordId = sQLiteDataReader.GetInt64(1);
                        entry.KindADetails.Type = (ComponentType)sQLiteDataReader.GetInt32(2);
                        entry.KindADetails.Variant = (LinkStyle)sQLiteDataReader.GetInt32(3);
                        entry.KindADetails.AllowedDrop = sQLiteDataReader.GetDouble(4);
                        entry.KindADetails.Count = sQLiteDataReader.GetInt32(5);
                        entry.KindADetails.Ratio = sQLiteDataReader.GetDouble(6);
                        entry.KindADetails.TestPressure = sQLiteDataReader.GetDouble(7);
                    }
                }
            }
        }
    }

    private void LoadLayoutInfo(ref CacheEntry entry)
    {
        entry.KindBDetails = new LayoutInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656995) + entry.Id.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.KindBDetails.Id = sQLiteDataReader.GetInt64(0);
                        entry.KindBDetails.RecordId = sQLiteDataReader.GetInt64(1);
                        entry.KindBDetails.Component = (ComponentType)sQLiteDataReader.GetInt32(2);
                        entry.KindBDetails.Channel = (ChannelKind)sQLiteDataReader.GetInt32(3);
                        entry.KindBDetails.AddedVolume = sQLiteDataReader.GetDouble(4);
                        entry.KindBDetails.Limit = sQLiteDataReader.GetDouble(5);
                        entry.KindBDetails.bex = sQLiteDataReader.GetDouble(6);
                        entry.KindBDetails.IndexKind = (sQLiteDataReader.GetBoolean(7) ? Activation.Active : Activation.Inactive);
                        entry.KindBDetails.IndexValue = sQLiteDataReader.GetInt32(8);
                        entry.KindBDetails.Channel1Item = sQLiteDataReader.GetInt32(9);
                        entry.KindBDetails.Channel1Power = sQLiteDataReader.GetDouble(10);
                        entry.KindBDetails.Channel1Count = sQLiteDataReader.GetInt32(11);
                        entry.KindBDetails.Channel1Current = sQLiteDataReader.GetDouble(12);
                        entry.KindBDetails.Channel2Item = sQLiteDataReader.GetInt32(13);
                        entry.KindBDetails.Channel2Power = sQLiteDataReader.GetDouble(14);
                        entry.KindBDetails.Channel2Count = sQLiteDataReader.GetInt32(15);
                        entry.KindBDetails.Channel2Current = sQLiteDataReader.GetDouble(16);
                        entry.KindBDetails.Channel3Item = sQLiteDataReader.GetInt32(17);
                        entry.KindBDetails.Channel3Power = sQLiteDataReader.GetDouble(18);
                        entry.KindBDetails.Channel3Count = sQLiteDataReader.GetInt32(19);
                        entry.KindBDetails.Channel3Current = sQLiteDataReader.GetDouble(20);
                        entry.KindBDetails.bfp = sQLiteDataReader.GetDouble(21);
                        entry.KindBDetails.bfq = sQLiteDataReader.GetDouble(22);
                        entry.KindBDetails.bfr = sQLiteDataReader.GetDouble(23);
                        entry.KindBDetails.bfs = sQLiteDataReader.GetDouble(24);
                        entry.KindBDetails.FluxKind = (sQLiteDataReader.GetBoolean(25) ? StateKind.Enabled : StateKind.Disabled);
                        entry.KindBDetails.FluxShell = sQLiteDataReader.GetDouble(26);
                        entry.KindBDetails.FluxLength = sQLiteDataReader.GetDouble(27);
                        entry.KindBDetails.FluxWidth = sQLiteDataReader.GetDouble(28);
                        entry.KindBDetails.FluxVolume = sQLiteDataReader.GetDouble(29);
                        entry.KindBDetails.GeometryKind = (sQLiteDataReader.GetBoolean(30) ? Orientation.Horizontal : Orientation.Vertical);
                        entry.KindBDetails.GeometryHeight = sQLiteDataReader.GetDouble(31);
                        entry.KindBDetails.GeometryWidth = sQLiteDataReader.GetDouble(32);
                        entry.KindBDetails.GeometryArea = sQLiteDataReader.GetDouble(33);
                        entry.KindBDetails.bgc = sQLiteDataReader.GetDouble(34);
                        entry.KindBDetails.bgd = sQLiteDataReader.GetDouble(35);
                        entry.KindBDetails.Shape = (ShapeKind)sQLiteDataReader.GetInt32(36);
                        entry.KindBDetails.Length = sQLiteDataReader.GetDouble(37);
                        entry.KindBDetails.Width = sQLiteDataReader.GetDouble(38);
                    }
                }
            }
        }
    }

    private void LoadImageInfo(ref CacheEntry entry)
    {
        entry.Tank = new ImageInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656791) + entry.Id.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.Tank.Id = sQLiteDataReader.GetInt64(0);
                        entry.Tank.RecordId = sQLiteDataReader.GetInt64(1);
                        entry.Tank.Text1 = sQLiteDataReader.GetString(2);
                        entry.Tank.Text2 = sQLiteDataReader.GetString(3);
                        entry.Tank.Shape = (ShapeKind)sQLiteDataReader.GetInt32(4);
                        entry.Tank.bhk = sQLiteDataReader.GetDouble(5);
                        entry.Tank.bhl = sQLiteDataReader.GetDouble(6);
                        entry.Tank.bhm = sQLiteDataReader.GetDouble(7);
                        entry.Tank.bhn = sQLiteDataReader.GetDouble(8);
                        entry.Tank.CoatingMaterial = (ChannelKind)sQLiteDataReader.GetInt32(9);
                        entry.Tank.PipeMaterial = (ComponentType)sQLiteDataReader.GetInt32(10);
                        entry.Tank.PipeLength = sQLiteDataReader.GetDouble(11);
                        entry.Tank.PipeDiameter = sQLiteDataReader.GetInt32(12);
                        entry.Tank.BottomKind = (sQLiteDataReader.GetBoolean(13) ? StateKind.Enabled : StateKind.Disabled);
                        entry.Tank.BottomDiameter = sQLiteDataReader.GetDouble(14);
                        entry.Tank.BottomLowerDiameter = sQLiteDataReader.GetDouble(15);
                        entry.Tank.BottomDepth = sQLiteDataReader.GetDouble(16);
                        entry.Tank.BottomArea = sQLiteDataReader.GetDouble(17);
                        entry.Tank.bhx = sQLiteDataReader.GetDouble(18);
                        entry.Tank.bhy = sQLiteDataReader.GetDouble(19);
                        entry.Tank.bhz = sQLiteDataReader.GetDouble(20);
                        entry.Tank.TotalMass = sQLiteDataReader.GetDouble(21);
                        entry.Tank.bib = sQLiteDataReader.GetDouble(22);
                        entry.Tank.bic = sQLiteDataReader.GetDouble(23);
                        entry.Tank.bid = sQLiteDataReader.GetDouble(24);
                        entry.Tank.bie = sQLiteDataReader.GetDouble(25);
                        entry.Tank.bif = sQLiteDataReader.GetDouble(26);
                        entry.Tank.big = sQLiteDataReader.GetDouble(27);
                        entry.Tank.bih = sQLiteDataReader.GetDouble(28);
                    }
                }
            }
        }
    }

    private void LoadTextInfo(ref CacheEntry entry)
    {
        entry.KindDDetails = new TextInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656838) + entry.Id.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.KindDDetails.Id = sQLiteDataReader.GetInt64(0);
                        entry.KindDDetails.RecordId = sQLiteDataReader.GetInt64(1);
                        entry.KindDDetails.Text1 = sQLiteDataReader.GetString(2);
                        entry.KindDDetails.Text2 = sQLiteDataReader.GetString(3);
                        entry.KindDDetails.Text3 = sQLiteDataReader.GetString(4);
                        entry.KindDDetails.Text4 = sQLiteDataReader.GetString(5);
                        entry.KindDDetails.Text5 = sQLiteDataReader.GetString(6);
                        entry.KindDDetails.Text6 = sQLiteDataReader.GetString(7);
                        entry.KindDDetails.Diameter1 = sQLiteDataReader.GetDouble(8);
                        entry.KindDDetails.Diameter2 = sQLiteDataReader.GetDouble(9);
                        entry.KindDDetails.VolumeLimit = sQLiteDataReader.GetInt32(10);
                        entry.KindDDetails.Mode = (sQLiteDataReader.GetBoolean(11) ? Direction.Forward : Direction.Backward);
                        entry.KindDDetails.Shape1 = (ShapeKind)sQLiteDataReader.GetInt32(12);
                        entry.KindDDetails.Length1 = sQLiteDataReader.GetDouble(13);
                        entry.KindDDetails.Width1 = sQLiteDataReader.GetDouble(14);
                        entry.KindDDetails.Shape2 = (ShapeKind)sQLiteDataReader.GetInt32(15);
                        entry.KindDDetails.Length2 = sQLiteDataReader.GetDouble(16);
                        entry.KindDDetails.Width2 = sQLiteDataReader.GetDouble(17);
                        entry.KindDDetails.Shape3 = (ShapeKind)sQLiteDataReader.GetInt32(18);
                        entry.KindDDetails.Length3 = sQLiteDataReader.GetDouble(19);
                        entry.KindDDetails.Width3 = sQLiteDataReader.GetDouble(20);
                        entry.KindDDetails.Diameter3 = sQLiteDataReader.GetDouble(21);
                        entry.KindDDetails.HoseDiameter = sQLiteDataReader.GetDouble(22);
                        entry.KindDDetails.HoseLength = sQLiteDataReader.GetDouble(23);
                        entry.KindDDetails.UpperDiameter = sQLiteDataReader.GetDouble(24);
                        entry.KindDDetails.UpperHeight = sQLiteDataReader.GetDouble(25);
                        entry.KindDDetails.MiddleHeight = sQLiteDataReader.GetDouble(26);
                        entry.KindDDetails.LowerDiameter = sQLiteDataReader.GetDouble(27);
                        entry.KindDDetails.ConeHeight = sQLiteDataReader.GetDouble(28);
                        entry.KindDDetails.BaseOffset = sQLiteDataReader.GetInt32(29);
                        entry.KindDDetails.SurfaceArea = sQLiteDataReader.GetDouble(30);
                    }
                }
            }
        }
    }

    private void LoadLayers(ref CacheEntry entry)
    {
        entry.Images = new LayerItem[4];
        for (int i = 0; i < 4; i++)
        {
            entry.Images[i] = new LayerItem();
        }
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656886) + entry.Id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659244);
            int slot = 0;
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.Images[slot].Id = sQLiteDataReader.GetInt64(0);
                        entry.Images[slot].RecordId = sQLiteDataReader.GetInt64(1);
                        entry.Images[slot].HasImage = sQLiteDataReader.GetBoolean(2);
                        entry.Images[slot].Index = sQLiteDataReader.GetInt32(3);
                        entry.Images[slot].Width = sQLiteDataReader.GetInt32(4);
                        entry.Images[slot].Height = sQLiteDataReader.GetInt32(5);
                        entry.Images[slot].Caption = sQLiteDataReader.GetString(6);
                        slot++;
                    }
                }
            }
        }
    }

    internal bool SavePage(ref CacheEntry entry, ProcessingState state, Image screenshot)
    {
        bool result = false;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659261) + entry.Id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.Status).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.TestType).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.SubType.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.Name + ResourceStrings.GetString(-2118659396) + entry.UserNumber.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.Remarks + ResourceStrings.GetString(-2118659396) + entry.CategoryId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.DeviceName + ResourceStrings.GetString(-2118659402) + entry.Note1 + ResourceStrings.GetString(-2118659402) + entry.Note2 + ResourceStrings.GetString(-2118659402) + entry.MeasurementDate.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.HeaderText1 + ResourceStrings.GetString(-2118659402) + entry.HeaderText2 + ResourceStrings.GetString(-2118659402) + entry.SecondaryDate.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.Description1 + ResourceStrings.GetString(-2118659402) + entry.Description2 + ResourceStrings.GetString(-2118659402) + entry.Description3 + ResourceStrings.GetString(-2118659402) + entry.Description4 + ResourceStrings.GetString(-2118659402) + entry.Remark1 + ResourceStrings.GetString(-2118659402) + entry.Remark2 + ResourceStrings.GetString(-2118659402) + entry.Remark3 + ResourceStrings.GetString(-2118659402) + entry.Remark4 + ResourceStrings.GetString(-2118659396) + entry.CalmingDuration.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.TestDuration.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.Toggle == ToggleState.On) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.WaterSurfaceArea.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.StartPressure.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.LastPressure.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.PressureDrop.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.LossVolume.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Value5.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.CalmingElapsed.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.TestElapsed.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.StartMidReading.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.PeakPressure.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.LastModified.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.aoa + ResourceStrings.GetString(-2118659437);
                            sQLiteCommand.ExecuteNonQuery();
                            if (entry.TestType == TestKind.Link || entry.TestType == TestKind.Layout)
                            {
                                entry.GeneralDetails.RecordId = entry.Id;
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659452) + entry.GeneralDetails.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.GeneralDetails.Text1 + ResourceStrings.GetString(-2118659402) + entry.GeneralDetails.Text2 + ResourceStrings.GetString(-2118659402) + entry.GeneralDetails.Text3 + ResourceStrings.GetString(-2118659396) + entry.GeneralDetails.Number1.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.GeneralDetails.Number2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.GeneralDetails.Category == CategoryKind.Included) ? 1 : 0) + ResourceStrings.GetString(-2118659382) + entry.GeneralDetails.Text4 + ResourceStrings.GetString(-2118659396) + ((int)entry.GeneralDetails.Scope).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                sQLiteCommand.ExecuteNonQuery();
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659590);
                                entry.GeneralDetails.Id = (long)sQLiteCommand.ExecuteScalar();
                                if (entry.TestType == TestKind.Link)
                                {
                                    entry.KindADetails.RecordId = entry.Id;
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659633) + entry.KindADetails.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindADetails.Type).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindADetails.Variant).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindADetails.AllowedDrop.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindADetails.Count.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindADetails.Ratio.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindADetails.TestPressure.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                    sQLiteCommand.ExecuteNonQuery();
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660011);
                                    entry.KindADetails.Id = (long)sQLiteCommand.ExecuteScalar();
                                }
                                else
                                {
                                    if (entry.TestType == TestKind.Layout)
                                    {
                                        entry.KindBDetails.RecordId = entry.Id;
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660052) + entry.KindBDetails.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindBDetails.Component).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindBDetails.Channel).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.AddedVolume.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Limit.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bex.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.KindBDetails.IndexKind == Activation.Active) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.IndexValue.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel1Item.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel1Power.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel1Count.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel1Current.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel2Item.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel2Power.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel2Count.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel2Current.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel3Item.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel3Power.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel3Count.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Channel3Current.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bfp.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bfq.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bfr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bfs.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.KindBDetails.FluxKind == StateKind.Enabled) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.FluxShell.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.FluxLength.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.FluxWidth.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.FluxVolume.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.KindBDetails.GeometryKind == Orientation.Horizontal) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.GeometryHeight.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.GeometryWidth.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.GeometryArea.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bgc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.bgd.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindBDetails.Shape).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Length.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindBDetails.Width.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                        sQLiteCommand.ExecuteNonQuery();
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658068);
                                        entry.KindBDetails.Id = (long)sQLiteCommand.ExecuteScalar();
                                    }
                                }
                            }
                            else
                            {
                                if (entry.TestType == TestKind.Image)
                                {
                                    entry.Tank.RecordId = entry.Id;
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658107) + entry.Tank.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.Tank.Text1 + ResourceStrings.GetString(-2118659402) + entry.Tank.Text2 + ResourceStrings.GetString(-2118659396) + ((int)entry.Tank.Shape).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhk.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhl.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhm.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhn.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.Tank.CoatingMaterial).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.Tank.PipeMaterial).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.PipeLength.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.PipeDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.Tank.BottomKind == StateKind.Enabled) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.Tank.BottomDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.BottomLowerDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.BottomDepth.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.BottomArea.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhy.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bhz.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.TotalMass.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bib.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bic.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bid.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bie.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bif.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.big.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.Tank.bih.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                    sQLiteCommand.ExecuteNonQuery();
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658381);
                                    entry.Tank.Id = (long)sQLiteCommand.ExecuteScalar();
                                }
                                else
                                {
                                    if (entry.TestType == TestKind.Text)
                                    {
                                        entry.KindDDetails.RecordId = entry.Id;
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658423) + entry.KindDDetails.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.KindDDetails.Text1 + ResourceStrings.GetString(-2118659402) + entry.KindDDetails.Text2 + ResourceStrings.GetString(-2118659402) + entry.KindDDetails.Text3 + ResourceStrings.GetString(-2118659402) + entry.KindDDetails.Text4 + ResourceStrings.GetString(-2118659402) + entry.KindDDetails.Text5 + ResourceStrings.GetString(-2118659402) + entry.KindDDetails.Text6 + ResourceStrings.GetString(-2118659396) + entry.KindDDetails.Diameter1.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Diameter2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.VolumeLimit.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.KindDDetails.Mode == Direction.Forward) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindDDetails.Shape1).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Length1.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Width1.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindDDetails.Shape2).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Length2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Width2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.KindDDetails.Shape3).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Length3.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Width3.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.Diameter3.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.HoseDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.HoseLength.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.UpperDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.UpperHeight.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.MiddleHeight.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.LowerDiameter.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.ConeHeight.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.BaseOffset.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.KindDDetails.SurfaceArea.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                        sQLiteCommand.ExecuteNonQuery();
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659024);
                                        entry.KindDDetails.Id = (long)sQLiteCommand.ExecuteScalar();
                                    }
                                }
                            }
                            int count = entry.Images.Length;
                            for (int i = 0; i < count; i++)
                            {
                                entry.Images[i].RecordId = entry.Id;
                                LayerItem layer = entry.Images[i];
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659059) + layer.RecordId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + (layer.HasImage ? 1 : 0) + ResourceStrings.GetString(-2118659375) + layer.Index.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + layer.Width.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + layer.Height.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + layer.Caption + ResourceStrings.GetString(-2118659437);
                                sQLiteCommand.ExecuteNonQuery();
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658894);
                                layer.Id = (long)sQLiteCommand.ExecuteScalar();
                            }
                            this.settings.SetPageCount(this.settings.GetPageCount() + 1L);
                            this.settings.Save();
                            bool saved;
                            if (entry.TestType == TestKind.Link)
                            {
                                saved = AppUtilities.ExportReport(state.BuildReport(false), entry, this.settings.GetFooterText());
                            }
                            else
                            {
                                saved = AppUtilities.ExportReport(state.BuildReport(true), entry, this.settings.GetFooterText());
                            }
                            if (saved)
                            {
                                using (Image image = AppUtilities.CropImage(screenshot, new Rectangle(19, 19, 690, 340)))
                                {
                                    saved = AppUtilities.SaveJpeg(image, entry.Id);
                                }
                            }
                            if (saved)
                            {
                                sQLiteTransaction.Commit();
                            }
                            else
                            {
                                sQLiteTransaction.Rollback();
                            }
                            result = saved;
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
        }
        return result;
    }

    internal bool UpdatePage(CacheEntry entry)
    {
        bool result = false;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658935) + entry.CategoryId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661280) + entry.Name + ResourceStrings.GetString(-2118661293) + entry.UserNumber.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661313) + entry.Remarks + ResourceStrings.GetString(-2118661339) + entry.Note1 + ResourceStrings.GetString(-2118661364) + entry.Note2 + ResourceStrings.GetString(-2118661133) + entry.HeaderText1 + ResourceStrings.GetString(-2118661155) + entry.HeaderText2 + ResourceStrings.GetString(-2118661170) + entry.SecondaryDate.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118661190) + entry.Description1 + ResourceStrings.GetString(-2118661209) + entry.Description2 + ResourceStrings.GetString(-2118661240) + entry.Description3 + ResourceStrings.GetString(-2118661515) + entry.Description4 + ResourceStrings.GetString(-2118661540) + entry.Remark1 + ResourceStrings.GetString(-2118661559) + entry.Remark2 + ResourceStrings.GetString(-2118661582) + entry.Remark3 + ResourceStrings.GetString(-2118661601) + entry.Remark4 + ResourceStrings.GetString(-2118661626) + ((entry.Toggle == ToggleState.On) ? 1 : 0) + ResourceStrings.GetString(-2118661391) + entry.LastModified.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118661416) + entry.Id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            if (entry.TestType == TestKind.Link || entry.TestType == TestKind.Layout)
                            {
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661436) + entry.GeneralDetails.Text1 + ResourceStrings.GetString(-2118661481) + entry.GeneralDetails.Text2 + ResourceStrings.GetString(-2118661761) + entry.GeneralDetails.Text3 + ResourceStrings.GetString(-2118661792) + entry.GeneralDetails.Number1.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661811) + entry.GeneralDetails.Number2.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661830) + ((entry.GeneralDetails.Category == CategoryKind.Included) ? 1 : 0) + ResourceStrings.GetString(-2118661848) + entry.GeneralDetails.Text4 + ResourceStrings.GetString(-2118661863) + ((int)entry.GeneralDetails.Scope).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.GeneralDetails.Id.ToString(CultureInfo.InvariantCulture);
                                sQLiteCommand.ExecuteNonQuery();
                                if (entry.TestType == TestKind.Link)
                                {
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661647) + entry.KindADetails.Ratio.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.KindADetails.Id.ToString(CultureInfo.InvariantCulture);
                                    sQLiteCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    if (entry.TestType == TestKind.Layout)
                                    {
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661687) + ((int)entry.KindBDetails.Component).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661732) + ((int)entry.KindBDetails.Channel).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.KindBDetails.Id.ToString(CultureInfo.InvariantCulture);
                                        sQLiteCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                            else
                            {
                                if (entry.TestType == TestKind.Image)
                                {
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661750) + entry.Tank.Text1 + ResourceStrings.GetString(-2118662050) + entry.Tank.Text2 + ResourceStrings.GetString(-2118662065) + ((int)entry.Tank.PipeMaterial).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.Tank.Id.ToString(CultureInfo.InvariantCulture);
                                    sQLiteCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    if (entry.TestType == TestKind.Text)
                                    {
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118662089) + entry.KindDDetails.Text1 + ResourceStrings.GetString(-2118662134) + entry.KindDDetails.Text2 + ResourceStrings.GetString(-2118661908) + entry.KindDDetails.Text3 + ResourceStrings.GetString(-2118661930) + entry.KindDDetails.Text4 + ResourceStrings.GetString(-2118661953) + entry.KindDDetails.Text5 + ResourceStrings.GetString(-2118661977) + entry.KindDDetails.Text6 + ResourceStrings.GetString(-2118661416) + entry.KindDDetails.Id.ToString(CultureInfo.InvariantCulture);
                                        sQLiteCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                            int count = entry.Images.Length;
                            for (int i = 0; i < count; i++)
                            {
                                LayerItem layer = entry.Images[i];
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118662006) + (layer.HasImage ? 1 : 0) + ResourceStrings.GetString(-2118660256) + layer.Width.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660270) + layer.Height.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660285) + layer.Caption + ResourceStrings.GetString(-2118661416) + layer.Id.ToString(CultureInfo.InvariantCulture);
                                sQLiteCommand.ExecuteNonQuery();
                            }
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
        }
        return result;
    }

    internal bool DeletePage(long id)
    {
        bool result = false;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660316) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660349) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660151) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660199) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660501) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660550) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660600) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            string chartImagePath = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660392) + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412);
                            if (File.Exists(chartImagePath))
                            {
                                File.Delete(chartImagePath);
                            }
                            string dataFilePath = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660417) + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660440);
                            if (File.Exists(dataFilePath))
                            {
                                File.Delete(dataFilePath);
                            }
                            DirectoryInfo directoryInfo = new DirectoryInfo(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660445));
                            FileInfo[] files = directoryInfo.GetFiles();
                            foreach (FileInfo fileInfo in files)
                            {
                                if (fileInfo.Name.StartsWith(id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660468)))
                                {
                                    fileInfo.Delete();
                                }
                            }
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
        }
        return result;
    }

    internal bool PageExists(long id)
    {
        bool result;
        lock (this.syncRoot)
        {
            long count = 0L;
            if (this.isOpen)
            {
                using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                {
                    try
                    {
                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660476) + id.ToString(CultureInfo.InvariantCulture);
                        count = (long)sQLiteCommand.ExecuteScalar();
                    }
                    catch (Exception)
                    {
                        count = 0L;
                    }
                }
            }
            result = (count > 0L);
        }
        return result;
    }

    internal List<CategoryItem> ListCategories()
    {
        List<CategoryItem> result;
        List<CategoryItem> result2;
        lock (this.syncRoot)
        {
            result = new List<CategoryItem>();
            if (this.isOpen)
            {
                try
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660781);
                        using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                        {
                            bool hasRows = sQLiteDataReader.HasRows;
                            if (hasRows)
                            {
                                while (sQLiteDataReader.Read())
                                {
                                    CategoryItem category = new CategoryItem();
                                    category.SetId(sQLiteDataReader.GetInt64(0));
                                    category.SetName(sQLiteDataReader.GetString(1));
                                    result.Add(category);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            result2 = result;
        }
        return result2;
    }

    internal bool ExecuteStatement(string value)
    {
        bool result = false;
        bool result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660809) + value + ResourceStrings.GetString(-2118659437);
                            sQLiteCommand.ExecuteNonQuery();
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
            result2 = result;
        }
        return result2;
    }

    internal bool UpdateColumn(long id, string value)
    {
        bool result = false;
        bool result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660854) + value + ResourceStrings.GetString(-2118661416) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
            result2 = result;
        }
        return result2;
    }

    internal bool DeleteRecord(long id)
    {
        bool result = false;
        bool result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660636) + id.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
            result2 = result;
        }
        return result2;
    }

    internal bool ExecuteBatch(List<string> statements)
    {
        bool result = false;
        bool result2;
        lock (this.syncRoot)
        {
            if (this.isOpen)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            int count = statements.Count;
                            int i = 0;
                            while (i < count)
                            {
                                sQLiteCommand.CommandText = statements[i];
                                sQLiteCommand.ExecuteNonQuery();
                                i++;
                            }
                            result = true;
                            sQLiteTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            sQLiteTransaction.Rollback();
                            result = false;
                        }
                    }
                }
            }
            result2 = result;
        }
        return result2;
    }

    private static PageCacheDatabase CreateInstance()
    {
        return new PageCacheDatabase();
    }
}
