/// <summary>
/// One image slot of a record (form: Images, PrintAreas; report: Layers). Width and Height are
/// the stored fields because the form passes them as out arguments.
/// </summary>
internal sealed class LayerItem
{
    public long Id;

    public long RecordId;
    public long Prefix { get { return RecordId; } set { RecordId = value; } }
    public long Folder { get { return RecordId; } set { RecordId = value; } }
    public long LayerId { get { return RecordId; } set { RecordId = value; } }

    public bool HasImage;
    public bool Enabled { get { return HasImage; } set { HasImage = value; } }
    public bool IsVisible { get { return HasImage; } set { HasImage = value; } }

    public int Index;
    public int Suffix { get { return Index; } set { Index = value; } }
    public int FileName { get { return Index; } set { Index = value; } }

    public int Width;
    public int Height;

    public string Caption;
}
