/// <summary>
/// Page details of Link and Layout records (form: GeneralDetails, report: Chart).
/// </summary>
internal sealed class PageMeta
{
    public long afw;
    public long afx;

    public string afy;
    public string Text1 { get { return afy; } set { afy = value; } }
    public string Title { get { return afy; } set { afy = value; } }

    public string afz;
    public string Text2 { get { return afz; } set { afz = value; } }
    public string MinText { get { return afz; } set { afz = value; } }

    public string aga;
    public string Text3 { get { return aga; } set { aga = value; } }
    public string MaxText { get { return aga; } set { aga = value; } }

    public int agb;
    public int Number1 { get { return agb; } set { agb = value; } }
    public int MaxX { get { return agb; } set { agb = value; } }

    public int agc;
    public int Number2 { get { return agc; } set { agc = value; } }
    public int MaxY { get { return agc; } set { agc = value; } }

    public CategoryKind agd;
    public CategoryKind Category { get { return agd; } set { agd = value; } }
    public CategoryKind ColorKind { get { return agd; } set { agd = value; } }

    public string age;
    public string Text4 { get { return age; } set { age = value; } }
    public string AxisLabel { get { return age; } set { age = value; } }

    public ScopeKind agf;
    public ScopeKind Scope { get { return agf; } set { agf = value; } }
    public ScopeKind SelectedColorKind { get { return agf; } set { agf = value; } }
}
