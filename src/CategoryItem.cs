/// <summary>
/// One category row: its id is what a record stores as CategoryId, its name the report title.
/// </summary>
internal sealed class CategoryItem
{
    private long id;

    private string name;

    internal void SetId(long value)
    {
        this.id = value;
    }

    internal void SetName(string value)
    {
        this.name = value;
    }

    internal long GetId()
    {
        return this.id;
    }

    internal string GetName()
    {
        return this.name;
    }

    // The value a record stores as its profile, which is its category id.
    internal long GetValue()
    {
        return this.id;
    }
}
