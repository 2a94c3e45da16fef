/// <summary>
/// One image slot of a record (form: Images, PrintAreas; report: Layers). Width and Height are
/// the stored fields because the form passes them as out arguments; tx and ty name them too.
/// </summary>
internal sealed class LayerItem
{
    public long tt;

    public long tu;
    public long Prefix { get { return tu; } set { tu = value; } }
    public long Folder { get { return tu; } set { tu = value; } }
    public long LayerId { get { return tu; } set { tu = value; } }

    public bool tv;
    public bool HasImage { get { return tv; } set { tv = value; } }
    public bool Enabled { get { return tv; } set { tv = value; } }
    public bool IsVisible { get { return tv; } set { tv = value; } }

    public int tw;
    public int Suffix { get { return tw; } set { tw = value; } }
    public int FileName { get { return tw; } set { tw = value; } }
    public int Index { get { return tw; } set { tw = value; } }

    public int Width;
    public int Height;
    public int tx { get { return Width; } set { Width = value; } }
    public int ty { get { return Height; } set { Height = value; } }

    public string tz;
    public string Caption { get { return tz; } set { tz = value; } }
}
