/*
 * A settings entry stored as a BaseRecord. It holds a label, enabled and hidden flags, an array of
 * child entries, and order and depth values, each reached through a Get/Set pair.
 */
using System.Data.SQLite;

internal sealed class SettingsEntry : BaseRecord
{
    private string label;

    private bool isEnabled = false;

    private bool isHidden = false;

    /// <summary>
    /// Null until SetChildren is called. The array reference is stored as given, so later changes
    /// to that array show through GetChildren.
    /// </summary>
    private ChildEntry[] children = null;

    /// <summary>
    /// order and depth both start at -1 until set.
    /// </summary>
    private int order = -1;

    private int depth = -1;

    public SettingsEntry()
    {
    }

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }

    public bool GetIsEnabled()
    {
        return this.isEnabled;
    }

    public void SetIsEnabled(bool value)
    {
        this.isEnabled = value;
    }

    public bool GetIsHidden()
    {
        return this.isHidden;
    }

    public void SetIsHidden(bool value)
    {
        this.isHidden = value;
    }

    public ChildEntry[] GetChildren()
    {
        return this.children;
    }

    public void SetChildren(ChildEntry[] value)
    {
        this.children = value;
    }

    public int GetOrder()
    {
        return this.order;
    }

    public void SetOrder(int value)
    {
        this.order = value;
    }

    public int GetDepth()
    {
        return this.depth;
    }

    public void SetDepth(int value)
    {
        this.depth = value;
    }

    /// <summary>
    /// Returns 0, the kind code this subtype reports through BaseRecord.
    /// </summary>
    public override byte GetKind()
    {
        return 0;
    }
}
