/// <summary>
/// Page details of Link and Layout records (form: GeneralDetails, report: Chart).
/// </summary>
internal sealed class PageMeta
{
    public long Id;
    public long RecordId;

    public string Text1;

    public string Text2;

    public string Text3;

    public int Number1;

    public int Number2;

    public CategoryKind Category;

    public string Text4;

    public ScopeKind Scope;
}
