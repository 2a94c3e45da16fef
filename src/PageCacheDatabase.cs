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
        object obj = this.syncRoot;
        bool result;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (!flag)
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
        object obj = this.syncRoot;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
        object obj = this.syncRoot;
        Dictionary<long, CacheEntry> result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
                                    entry.amo = sQLiteDataReader.GetInt64(0);
                                    entry.amp = (PaperSize)sQLiteDataReader.GetInt32(1);
                                    entry.amq = (TestKind)sQLiteDataReader.GetInt32(2);
                                    entry.amr = sQLiteDataReader.GetInt32(3);
                                    entry.ams = sQLiteDataReader.GetString(4);
                                    entry.amt = sQLiteDataReader.GetInt32(5);
                                    entry.amu = sQLiteDataReader.GetString(6);
                                    entry.amv = sQLiteDataReader.GetInt64(7);
                                    entry.amw = sQLiteDataReader.GetString(8);
                                    entry.amx = sQLiteDataReader.GetString(9);
                                    entry.amy = sQLiteDataReader.GetString(10);
                                    entry.amz = sQLiteDataReader.GetDateTime(11);
                                    entry.ana = sQLiteDataReader.GetString(12);
                                    entry.anb = sQLiteDataReader.GetString(13);
                                    entry.anc = sQLiteDataReader.GetDateTime(14);
                                    entry.ane = sQLiteDataReader.GetString(15);
                                    entry.anf = sQLiteDataReader.GetString(16);
                                    entry.ang = sQLiteDataReader.GetString(17);
                                    entry.anh = sQLiteDataReader.GetString(18);
                                    entry.ani = sQLiteDataReader.GetString(19);
                                    entry.anj = sQLiteDataReader.GetString(20);
                                    entry.ank = sQLiteDataReader.GetString(21);
                                    entry.anl = sQLiteDataReader.GetString(22);
                                    entry.anm = sQLiteDataReader.GetInt32(23);
                                    entry.ann = sQLiteDataReader.GetInt32(24);
                                    entry.ano = (sQLiteDataReader.GetBoolean(25) ? ToggleState.On : ToggleState.Off);
                                    entry.anp = sQLiteDataReader.GetDouble(26);
                                    entry.anq = sQLiteDataReader.GetDouble(27);
                                    entry.anr = sQLiteDataReader.GetDouble(28);
                                    entry.ans = sQLiteDataReader.GetDouble(29);
                                    entry.ant = sQLiteDataReader.GetDouble(30);
                                    entry.anu = sQLiteDataReader.GetDouble(31);
                                    entry.anv = sQLiteDataReader.GetInt32(32);
                                    entry.anw = sQLiteDataReader.GetInt32(33);
                                    entry.anx = sQLiteDataReader.GetDouble(34);
                                    entry.any = sQLiteDataReader.GetDouble(35);
                                    entry.anz = sQLiteDataReader.GetDateTime(36);
                                    entry.aoa = sQLiteDataReader.GetString(37);
                                    if (entry.amq == TestKind.Link || entry.amq == TestKind.Layout)
                                    {
                                        this.LoadPageMeta(ref entry);
                                    }
                                    else
                                    {
                                        bool flag2 = entry.amq == TestKind.Image;
                                        if (flag2)
                                        {
                                            this.LoadImageInfo(ref entry);
                                        }
                                        else
                                        {
                                            bool flag3 = entry.amq == TestKind.Text;
                                            if (flag3)
                                            {
                                                this.LoadTextInfo(ref entry);
                                            }
                                        }
                                    }
                                    this.LoadLayers(ref entry);
                                    result.Add(entry.amo, entry);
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
        object obj = this.syncRoot;
        Dictionary<long, CacheEntry> result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
                                    entry.amo = sQLiteDataReader.GetInt64(0);
                                    entry.amp = (PaperSize)sQLiteDataReader.GetInt32(1);
                                    entry.amq = (TestKind)sQLiteDataReader.GetInt32(2);
                                    entry.amr = sQLiteDataReader.GetInt32(3);
                                    entry.ams = sQLiteDataReader.GetString(4);
                                    entry.amt = sQLiteDataReader.GetInt32(5);
                                    entry.amu = sQLiteDataReader.GetString(6);
                                    entry.amv = sQLiteDataReader.GetInt64(7);
                                    entry.amw = sQLiteDataReader.GetString(8);
                                    entry.amx = sQLiteDataReader.GetString(9);
                                    entry.amy = sQLiteDataReader.GetString(10);
                                    entry.amz = sQLiteDataReader.GetDateTime(11);
                                    entry.ana = sQLiteDataReader.GetString(12);
                                    entry.anb = sQLiteDataReader.GetString(13);
                                    entry.anc = sQLiteDataReader.GetDateTime(14);
                                    entry.ane = sQLiteDataReader.GetString(15);
                                    entry.anf = sQLiteDataReader.GetString(16);
                                    entry.ang = sQLiteDataReader.GetString(17);
                                    entry.anh = sQLiteDataReader.GetString(18);
                                    entry.ani = sQLiteDataReader.GetString(19);
                                    entry.anj = sQLiteDataReader.GetString(20);
                                    entry.ank = sQLiteDataReader.GetString(21);
                                    entry.anl = sQLiteDataReader.GetString(22);
                                    entry.anm = sQLiteDataReader.GetInt32(23);
                                    entry.ann = sQLiteDataReader.GetInt32(24);
                                    entry.ano = (sQLiteDataReader.GetBoolean(25) ? ToggleState.On : ToggleState.Off);
                                    entry.anp = sQLiteDataReader.GetDouble(26);
                                    entry.anq = sQLiteDataReader.GetDouble(27);
                                    entry.anr = sQLiteDataReader.GetDouble(28);
                                    entry.ans = sQLiteDataReader.GetDouble(29);
                                    entry.ant = sQLiteDataReader.GetDouble(30);
                                    entry.anu = sQLiteDataReader.GetDouble(31);
                                    entry.anv = sQLiteDataReader.GetInt32(32);
                                    entry.anw = sQLiteDataReader.GetInt32(33);
                                    entry.anx = sQLiteDataReader.GetDouble(34);
                                    entry.any = sQLiteDataReader.GetDouble(35);
                                    entry.anz = sQLiteDataReader.GetDateTime(36);
                                    entry.aoa = sQLiteDataReader.GetString(37);
                                    if (entry.amq == TestKind.Link || entry.amq == TestKind.Layout)
                                    {
                                        this.LoadPageMeta(ref entry);
                                    }
                                    else
                                    {
                                        bool flag2 = entry.amq == TestKind.Image;
                                        if (flag2)
                                        {
                                            this.LoadImageInfo(ref entry);
                                        }
                                        else
                                        {
                                            bool flag3 = entry.amq == TestKind.Text;
                                            if (flag3)
                                            {
                                                this.LoadTextInfo(ref entry);
                                            }
                                        }
                                    }
                                    this.LoadLayers(ref entry);
                                    result.Add(entry.amo, entry);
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
        entry.aoc = new PageMeta();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656629) + entry.amo.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aoc.afw = sQLiteDataReader.GetInt64(0);
                        entry.aoc.afx = sQLiteDataReader.GetInt64(1);
                        entry.aoc.afy = sQLiteDataReader.GetString(2);
                        entry.aoc.afz = sQLiteDataReader.GetString(3);
                        entry.aoc.aga = sQLiteDataReader.GetString(4);
                        entry.aoc.agb = sQLiteDataReader.GetInt32(5);
                        entry.aoc.agc = sQLiteDataReader.GetInt32(6);
                        entry.aoc.agd = (sQLiteDataReader.GetBoolean(7) ? CategoryKind.Included : CategoryKind.Excluded);
                        entry.aoc.age = sQLiteDataReader.GetString(8);
                        entry.aoc.agf = (ScopeKind)sQLiteDataReader.GetInt32(9);
                    }
                }
            }
        }
        bool flag = entry.amq == TestKind.Link;
        if (flag)
        {
            this.LoadLinkInfo(ref entry);
        }
        else
        {
            bool flag2 = entry.amq == TestKind.Layout;
            if (flag2)
            {
                this.LoadLayoutInfo(ref entry);
            }
        }
    }

    private void LoadLinkInfo(ref CacheEntry entry)
    {
        entry.aod = new LinkInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656941) + entry.amo.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aod.ha = sQLiteDataReader.GetInt64(0);
                        entry.aod.hb = sQLiteDataReader.GetInt64(1);
                        entry.aod.hc = (ComponentType)sQLiteDataReader.GetInt32(2);
                        entry.aod.hd = (LinkStyle)sQLiteDataReader.GetInt32(3);
                        entry.aod.he = sQLiteDataReader.GetDouble(4);
                        entry.aod.hf = sQLiteDataReader.GetInt32(5);
                        entry.aod.hg = sQLiteDataReader.GetDouble(6);
                        entry.aod.hh = sQLiteDataReader.GetDouble(7);
                    }
                }
            }
        }
    }

    private void LoadLayoutInfo(ref CacheEntry entry)
    {
        entry.aoe = new LayoutInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656995) + entry.amo.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aoe.ber = sQLiteDataReader.GetInt64(0);
                        entry.aoe.bes = sQLiteDataReader.GetInt64(1);
                        entry.aoe.bet = (ComponentType)sQLiteDataReader.GetInt32(2);
                        entry.aoe.beu = (ChannelKind)sQLiteDataReader.GetInt32(3);
                        entry.aoe.bev = sQLiteDataReader.GetDouble(4);
                        entry.aoe.bew = sQLiteDataReader.GetDouble(5);
                        entry.aoe.bex = sQLiteDataReader.GetDouble(6);
                        entry.aoe.bey = (sQLiteDataReader.GetBoolean(7) ? Activation.Active : Activation.Inactive);
                        entry.aoe.bez = sQLiteDataReader.GetInt32(8);
                        entry.aoe.bfa = sQLiteDataReader.GetInt32(9);
                        entry.aoe.bfb = sQLiteDataReader.GetDouble(10);
                        entry.aoe.bfc = sQLiteDataReader.GetInt32(11);
                        entry.aoe.bfd = sQLiteDataReader.GetDouble(12);
                        entry.aoe.bfe = sQLiteDataReader.GetInt32(13);
                        entry.aoe.bff = sQLiteDataReader.GetDouble(14);
                        entry.aoe.bfg = sQLiteDataReader.GetInt32(15);
                        entry.aoe.bfh = sQLiteDataReader.GetDouble(16);
                        entry.aoe.bfi = sQLiteDataReader.GetInt32(17);
                        entry.aoe.bfj = sQLiteDataReader.GetDouble(18);
                        entry.aoe.bfk = sQLiteDataReader.GetInt32(19);
                        entry.aoe.bfl = sQLiteDataReader.GetDouble(20);
                        entry.aoe.bfp = sQLiteDataReader.GetDouble(21);
                        entry.aoe.bfq = sQLiteDataReader.GetDouble(22);
                        entry.aoe.bfr = sQLiteDataReader.GetDouble(23);
                        entry.aoe.bfs = sQLiteDataReader.GetDouble(24);
                        entry.aoe.bft = (sQLiteDataReader.GetBoolean(25) ? StateKind.Enabled : StateKind.Disabled);
                        entry.aoe.bfu = sQLiteDataReader.GetDouble(26);
                        entry.aoe.bfv = sQLiteDataReader.GetDouble(27);
                        entry.aoe.bfw = sQLiteDataReader.GetDouble(28);
                        entry.aoe.bfx = sQLiteDataReader.GetDouble(29);
                        entry.aoe.bfy = (sQLiteDataReader.GetBoolean(30) ? Orientation.Horizontal : Orientation.Vertical);
                        entry.aoe.bfz = sQLiteDataReader.GetDouble(31);
                        entry.aoe.bga = sQLiteDataReader.GetDouble(32);
                        entry.aoe.bgb = sQLiteDataReader.GetDouble(33);
                        entry.aoe.bgc = sQLiteDataReader.GetDouble(34);
                        entry.aoe.bgd = sQLiteDataReader.GetDouble(35);
                        entry.aoe.bfm = (ShapeKind)sQLiteDataReader.GetInt32(36);
                        entry.aoe.bfn = sQLiteDataReader.GetDouble(37);
                        entry.aoe.bfo = sQLiteDataReader.GetDouble(38);
                    }
                }
            }
        }
    }

    private void LoadImageInfo(ref CacheEntry entry)
    {
        entry.aob = new ImageInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656791) + entry.amo.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aob.bhf = sQLiteDataReader.GetInt64(0);
                        entry.aob.bhg = sQLiteDataReader.GetInt64(1);
                        entry.aob.bhh = sQLiteDataReader.GetString(2);
                        entry.aob.bhi = sQLiteDataReader.GetString(3);
                        entry.aob.bhj = (ShapeKind)sQLiteDataReader.GetInt32(4);
                        entry.aob.bhk = sQLiteDataReader.GetDouble(5);
                        entry.aob.bhl = sQLiteDataReader.GetDouble(6);
                        entry.aob.bhm = sQLiteDataReader.GetDouble(7);
                        entry.aob.bhn = sQLiteDataReader.GetDouble(8);
                        entry.aob.bho = (ChannelKind)sQLiteDataReader.GetInt32(9);
                        entry.aob.bhp = (ComponentType)sQLiteDataReader.GetInt32(10);
                        entry.aob.bhq = sQLiteDataReader.GetDouble(11);
                        entry.aob.bhr = sQLiteDataReader.GetInt32(12);
                        entry.aob.bhs = (sQLiteDataReader.GetBoolean(13) ? StateKind.Enabled : StateKind.Disabled);
                        entry.aob.bht = sQLiteDataReader.GetDouble(14);
                        entry.aob.bhu = sQLiteDataReader.GetDouble(15);
                        entry.aob.bhv = sQLiteDataReader.GetDouble(16);
                        entry.aob.bhw = sQLiteDataReader.GetDouble(17);
                        entry.aob.bhx = sQLiteDataReader.GetDouble(18);
                        entry.aob.bhy = sQLiteDataReader.GetDouble(19);
                        entry.aob.bhz = sQLiteDataReader.GetDouble(20);
                        entry.aob.bia = sQLiteDataReader.GetDouble(21);
                        entry.aob.bib = sQLiteDataReader.GetDouble(22);
                        entry.aob.bic = sQLiteDataReader.GetDouble(23);
                        entry.aob.bid = sQLiteDataReader.GetDouble(24);
                        entry.aob.bie = sQLiteDataReader.GetDouble(25);
                        entry.aob.bif = sQLiteDataReader.GetDouble(26);
                        entry.aob.big = sQLiteDataReader.GetDouble(27);
                        entry.aob.bih = sQLiteDataReader.GetDouble(28);
                    }
                }
            }
        }
    }

    private void LoadTextInfo(ref CacheEntry entry)
    {
        entry.aof = new TextInfo();
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656838) + entry.amo.ToString(CultureInfo.InvariantCulture);
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aof.bwd = sQLiteDataReader.GetInt64(0);
                        entry.aof.bwe = sQLiteDataReader.GetInt64(1);
                        entry.aof.bwf = sQLiteDataReader.GetString(2);
                        entry.aof.bwg = sQLiteDataReader.GetString(3);
                        entry.aof.bwh = sQLiteDataReader.GetString(4);
                        entry.aof.bwi = sQLiteDataReader.GetString(5);
                        entry.aof.bwj = sQLiteDataReader.GetString(6);
                        entry.aof.bwk = sQLiteDataReader.GetString(7);
                        entry.aof.bwp = sQLiteDataReader.GetDouble(8);
                        entry.aof.bwt = sQLiteDataReader.GetDouble(9);
                        entry.aof.bxh = sQLiteDataReader.GetInt32(10);
                        entry.aof.bwl = (sQLiteDataReader.GetBoolean(11) ? Direction.Forward : Direction.Backward);
                        entry.aof.bwm = (ShapeKind)sQLiteDataReader.GetInt32(12);
                        entry.aof.bwn = sQLiteDataReader.GetDouble(13);
                        entry.aof.bwo = sQLiteDataReader.GetDouble(14);
                        entry.aof.bwq = (ShapeKind)sQLiteDataReader.GetInt32(15);
                        entry.aof.bwr = sQLiteDataReader.GetDouble(16);
                        entry.aof.bws = sQLiteDataReader.GetDouble(17);
                        entry.aof.bwu = (ShapeKind)sQLiteDataReader.GetInt32(18);
                        entry.aof.bwv = sQLiteDataReader.GetDouble(19);
                        entry.aof.bww = sQLiteDataReader.GetDouble(20);
                        entry.aof.bwx = sQLiteDataReader.GetDouble(21);
                        entry.aof.bwy = sQLiteDataReader.GetDouble(22);
                        entry.aof.bwz = sQLiteDataReader.GetDouble(23);
                        entry.aof.bxa = sQLiteDataReader.GetDouble(24);
                        entry.aof.bxb = sQLiteDataReader.GetDouble(25);
                        entry.aof.bxc = sQLiteDataReader.GetDouble(26);
                        entry.aof.bxd = sQLiteDataReader.GetDouble(27);
                        entry.aof.bxe = sQLiteDataReader.GetDouble(28);
                        entry.aof.bxf = sQLiteDataReader.GetInt32(29);
                        entry.aof.bxg = sQLiteDataReader.GetDouble(30);
                    }
                }
            }
        }
    }

    private void LoadLayers(ref CacheEntry entry)
    {
        entry.aog = new LayerItem[4];
        for (int i = 0; i < 4; i++)
        {
            entry.aog[i] = new LayerItem();
        }
        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
        {
            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118656886) + entry.amo.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659244);
            int num = 0;
            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
            {
                bool hasRows = sQLiteDataReader.HasRows;
                if (hasRows)
                {
                    while (sQLiteDataReader.Read())
                    {
                        entry.aog[num].tt = sQLiteDataReader.GetInt64(0);
                        entry.aog[num].tu = sQLiteDataReader.GetInt64(1);
                        entry.aog[num].tv = sQLiteDataReader.GetBoolean(2);
                        entry.aog[num].tw = sQLiteDataReader.GetInt32(3);
                        entry.aog[num].tx = sQLiteDataReader.GetInt32(4);
                        entry.aog[num].ty = sQLiteDataReader.GetInt32(5);
                        entry.aog[num].tz = sQLiteDataReader.GetString(6);
                        num++;
                    }
                }
            }
        }
    }

    internal bool SavePage(ref CacheEntry entry, ProcessingState state, Image screenshot)
    {
        bool result = false;
        object obj = this.syncRoot;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659261) + entry.amo.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.amp).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.amq).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.amr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.ams + ResourceStrings.GetString(-2118659396) + entry.amt.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.amu + ResourceStrings.GetString(-2118659396) + entry.amv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.amw + ResourceStrings.GetString(-2118659402) + entry.amx + ResourceStrings.GetString(-2118659402) + entry.amy + ResourceStrings.GetString(-2118659402) + entry.amz.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.ana + ResourceStrings.GetString(-2118659402) + entry.anb + ResourceStrings.GetString(-2118659402) + entry.anc.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.ane + ResourceStrings.GetString(-2118659402) + entry.anf + ResourceStrings.GetString(-2118659402) + entry.ang + ResourceStrings.GetString(-2118659402) + entry.anh + ResourceStrings.GetString(-2118659402) + entry.ani + ResourceStrings.GetString(-2118659402) + entry.anj + ResourceStrings.GetString(-2118659402) + entry.ank + ResourceStrings.GetString(-2118659402) + entry.anl + ResourceStrings.GetString(-2118659396) + entry.anm.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.ann.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.ano == ToggleState.On) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.anp.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anq.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.ans.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.ant.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anu.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anw.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.anx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.any.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.anz.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118659402) + entry.aoa + ResourceStrings.GetString(-2118659437);
                            sQLiteCommand.ExecuteNonQuery();
                            bool flag2 = entry.amq == TestKind.Link || entry.amq == TestKind.Layout;
                            if (flag2)
                            {
                                entry.aoc.afx = entry.amo;
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659452) + entry.aoc.afx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.aoc.afy + ResourceStrings.GetString(-2118659402) + entry.aoc.afz + ResourceStrings.GetString(-2118659402) + entry.aoc.aga + ResourceStrings.GetString(-2118659396) + entry.aoc.agb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoc.agc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aoc.agd == CategoryKind.Included) ? 1 : 0) + ResourceStrings.GetString(-2118659382) + entry.aoc.age + ResourceStrings.GetString(-2118659396) + ((int)entry.aoc.agf).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                sQLiteCommand.ExecuteNonQuery();
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659590);
                                entry.aoc.afw = (long)sQLiteCommand.ExecuteScalar();
                                bool flag3 = entry.amq == TestKind.Link;
                                if (flag3)
                                {
                                    entry.aod.hb = entry.amo;
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659633) + entry.aod.hb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aod.hc).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aod.hd).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aod.he.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aod.hf.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aod.hg.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aod.hh.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                    sQLiteCommand.ExecuteNonQuery();
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660011);
                                    entry.aod.ha = (long)sQLiteCommand.ExecuteScalar();
                                }
                                else
                                {
                                    bool flag4 = entry.amq == TestKind.Layout;
                                    if (flag4)
                                    {
                                        entry.aoe.bes = entry.amo;
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660052) + entry.aoe.bes.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aoe.bet).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aoe.beu).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bev.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bew.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bex.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aoe.bey == Activation.Active) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.aoe.bez.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfa.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfd.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfe.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bff.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfg.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfh.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfi.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfj.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfk.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfl.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfp.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfq.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfs.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aoe.bft == StateKind.Enabled) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfu.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfw.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aoe.bfy == Orientation.Horizontal) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfz.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bga.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bgb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bgc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bgd.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aoe.bfm).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfn.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aoe.bfo.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                        sQLiteCommand.ExecuteNonQuery();
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658068);
                                        entry.aoe.ber = (long)sQLiteCommand.ExecuteScalar();
                                    }
                                }
                            }
                            else
                            {
                                bool flag5 = entry.amq == TestKind.Image;
                                if (flag5)
                                {
                                    entry.aob.bhg = entry.amo;
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658107) + entry.aob.bhg.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.aob.bhh + ResourceStrings.GetString(-2118659402) + entry.aob.bhi + ResourceStrings.GetString(-2118659396) + ((int)entry.aob.bhj).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhk.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhl.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhm.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhn.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aob.bho).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aob.bhp).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhq.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aob.bhs == StateKind.Enabled) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + entry.aob.bht.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhu.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhw.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhy.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bhz.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bia.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bib.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bic.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bid.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bie.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bif.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.big.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aob.bih.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                    sQLiteCommand.ExecuteNonQuery();
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658381);
                                    entry.aob.bhf = (long)sQLiteCommand.ExecuteScalar();
                                }
                                else
                                {
                                    bool flag6 = entry.amq == TestKind.Text;
                                    if (flag6)
                                    {
                                        entry.aof.bwe = entry.amo;
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658423) + entry.aof.bwe.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + entry.aof.bwf + ResourceStrings.GetString(-2118659402) + entry.aof.bwg + ResourceStrings.GetString(-2118659402) + entry.aof.bwh + ResourceStrings.GetString(-2118659402) + entry.aof.bwi + ResourceStrings.GetString(-2118659402) + entry.aof.bwj + ResourceStrings.GetString(-2118659402) + entry.aof.bwk + ResourceStrings.GetString(-2118659396) + entry.aof.bwp.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwt.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxh.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((entry.aof.bwl == Direction.Forward) ? 1 : 0) + ResourceStrings.GetString(-2118659375) + ((int)entry.aof.bwm).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwn.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwo.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aof.bwq).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwr.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bws.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + ((int)entry.aof.bwu).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bww.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwy.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bwz.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxa.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxd.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxe.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxf.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + entry.aof.bxg.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659838);
                                        sQLiteCommand.ExecuteNonQuery();
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659024);
                                        entry.aof.bwd = (long)sQLiteCommand.ExecuteScalar();
                                    }
                                }
                            }
                            int count = entry.aog.Length;
                            for (int i = 0; i < count; i++)
                            {
                                entry.aog[i].tu = entry.amo;
                                LayerItem layer = entry.aog[i];
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118659059) + layer.tu.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + (layer.tv ? 1 : 0) + ResourceStrings.GetString(-2118659375) + layer.tw.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + layer.tx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659375) + layer.ty.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118659382) + layer.tz + ResourceStrings.GetString(-2118659437);
                                sQLiteCommand.ExecuteNonQuery();
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658894);
                                long num2 = (long)sQLiteCommand.ExecuteScalar();
                                layer.tt = num2;
                            }
                            this.settings.SetPageCount(this.settings.GetPageCount() + 1L);
                            this.settings.Save();
                            bool flag8;
                            if (entry.amq == TestKind.Link)
                            {
                                flag8 = AppUtilities.ExportReport(state.BuildReport(false), entry, this.settings.GetFooterText());
                            }
                            else
                            {
                                flag8 = AppUtilities.ExportReport(state.BuildReport(true), entry, this.settings.GetFooterText());
                            }
                            if (flag8)
                            {
                                using (Image image = AppUtilities.CropImage(screenshot, new Rectangle(19, 19, 690, 340)))
                                {
                                    flag8 = AppUtilities.SaveJpeg(image, entry.amo);
                                }
                            }
                            if (flag8)
                            {
                                sQLiteTransaction.Commit();
                            }
                            else
                            {
                                sQLiteTransaction.Rollback();
                            }
                            result = flag8;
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
        object obj = this.syncRoot;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
            {
                using (SQLiteTransaction sQLiteTransaction = this.connection.BeginTransaction())
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                    {
                        try
                        {
                            sQLiteCommand.CommandText = ResourceStrings.GetString(-2118658935) + entry.amv.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661280) + entry.ams + ResourceStrings.GetString(-2118661293) + entry.amt.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661313) + entry.amu + ResourceStrings.GetString(-2118661339) + entry.amx + ResourceStrings.GetString(-2118661364) + entry.amy + ResourceStrings.GetString(-2118661133) + entry.ana + ResourceStrings.GetString(-2118661155) + entry.anb + ResourceStrings.GetString(-2118661170) + entry.anc.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118661190) + entry.ane + ResourceStrings.GetString(-2118661209) + entry.anf + ResourceStrings.GetString(-2118661240) + entry.ang + ResourceStrings.GetString(-2118661515) + entry.anh + ResourceStrings.GetString(-2118661540) + entry.ani + ResourceStrings.GetString(-2118661559) + entry.anj + ResourceStrings.GetString(-2118661582) + entry.ank + ResourceStrings.GetString(-2118661601) + entry.anl + ResourceStrings.GetString(-2118661626) + ((entry.ano == ToggleState.On) ? 1 : 0) + ResourceStrings.GetString(-2118661391) + entry.anz.ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118661416) + entry.amo.ToString(CultureInfo.InvariantCulture);
                            sQLiteCommand.ExecuteNonQuery();
                            bool flag2 = entry.amq == TestKind.Link || entry.amq == TestKind.Layout;
                            if (flag2)
                            {
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661436) + entry.aoc.afy + ResourceStrings.GetString(-2118661481) + entry.aoc.afz + ResourceStrings.GetString(-2118661761) + entry.aoc.aga + ResourceStrings.GetString(-2118661792) + entry.aoc.agb.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661811) + entry.aoc.agc.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661830) + ((entry.aoc.agd == CategoryKind.Included) ? 1 : 0) + ResourceStrings.GetString(-2118661848) + entry.aoc.age + ResourceStrings.GetString(-2118661863) + ((int)entry.aoc.agf).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.aoc.afw.ToString(CultureInfo.InvariantCulture);
                                sQLiteCommand.ExecuteNonQuery();
                                bool flag3 = entry.amq == TestKind.Link;
                                if (flag3)
                                {
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661647) + entry.aod.hg.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.aod.ha.ToString(CultureInfo.InvariantCulture);
                                    sQLiteCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    bool flag4 = entry.amq == TestKind.Layout;
                                    if (flag4)
                                    {
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661687) + ((int)entry.aoe.bet).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661732) + ((int)entry.aoe.beu).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.aoe.ber.ToString(CultureInfo.InvariantCulture);
                                        sQLiteCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                            else
                            {
                                bool flag5 = entry.amq == TestKind.Image;
                                if (flag5)
                                {
                                    sQLiteCommand.CommandText = ResourceStrings.GetString(-2118661750) + entry.aob.bhh + ResourceStrings.GetString(-2118662050) + entry.aob.bhi + ResourceStrings.GetString(-2118662065) + ((int)entry.aob.bhp).ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118661882) + entry.aob.bhf.ToString(CultureInfo.InvariantCulture);
                                    sQLiteCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    bool flag6 = entry.amq == TestKind.Text;
                                    if (flag6)
                                    {
                                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118662089) + entry.aof.bwf + ResourceStrings.GetString(-2118662134) + entry.aof.bwg + ResourceStrings.GetString(-2118661908) + entry.aof.bwh + ResourceStrings.GetString(-2118661930) + entry.aof.bwi + ResourceStrings.GetString(-2118661953) + entry.aof.bwj + ResourceStrings.GetString(-2118661977) + entry.aof.bwk + ResourceStrings.GetString(-2118661416) + entry.aof.bwd.ToString(CultureInfo.InvariantCulture);
                                        sQLiteCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                            int count = entry.aog.Length;
                            for (int i = 0; i < count; i++)
                            {
                                LayerItem layer = entry.aog[i];
                                sQLiteCommand.CommandText = ResourceStrings.GetString(-2118662006) + (layer.tv ? 1 : 0) + ResourceStrings.GetString(-2118660256) + layer.tx.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660270) + layer.ty.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660285) + layer.tz + ResourceStrings.GetString(-2118661416) + layer.tt.ToString(CultureInfo.InvariantCulture);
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
        object obj = this.syncRoot;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
                            string text = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660392) + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412);
                            bool flag2 = File.Exists(text);
                            if (flag2)
                            {
                                File.Delete(text);
                            }
                            string text2 = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660417) + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660440);
                            bool flag3 = File.Exists(text2);
                            if (flag3)
                            {
                                File.Delete(text2);
                            }
                            DirectoryInfo directoryInfo = new DirectoryInfo(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660445));
                            FileInfo[] files = directoryInfo.GetFiles();
                            foreach (FileInfo fileInfo in files)
                            {
                                bool flag4 = fileInfo.Name.StartsWith(id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660468));
                                if (flag4)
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
        object obj = this.syncRoot;
        bool result;
        lock (obj)
        {
            long num = 0L;
            bool flag = this.isOpen;
            if (flag)
            {
                using (SQLiteCommand sQLiteCommand = new SQLiteCommand(this.connection))
                {
                    try
                    {
                        sQLiteCommand.CommandText = ResourceStrings.GetString(-2118660476) + id.ToString(CultureInfo.InvariantCulture);
                        num = (long)sQLiteCommand.ExecuteScalar();
                    }
                    catch (Exception)
                    {
                        num = 0L;
                    }
                }
            }
            result = (num > 0L);
        }
        return result;
    }

    internal List<CategoryItem> ListCategories()
    {
        List<CategoryItem> result;
        object obj = this.syncRoot;
        List<CategoryItem> result2;
        lock (obj)
        {
            result = new List<CategoryItem>();
            bool flag = this.isOpen;
            if (flag)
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
        object obj = this.syncRoot;
        bool result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
        object obj = this.syncRoot;
        bool result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
        object obj = this.syncRoot;
        bool result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
        object obj = this.syncRoot;
        bool result2;
        lock (obj)
        {
            bool flag = this.isOpen;
            if (flag)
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
