/// <summary>
/// Page indices of the tab control; a run is measured on page 6.
/// </summary>
internal enum ScanProfile
{
    Main = 0,
    TypeAPage = 1,
    TypeBPage = 2,
    TypeCPage = 3,
    TypeDPage = 4,
    Editing = 5,
    Measuring = 6
}
