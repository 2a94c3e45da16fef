/// <summary>
/// Evaluation state of a record; Narrow and Wide name the two finished results.
/// </summary>
internal enum PaperSize
{
    Pruefen = 0,
    Ok = 1,
    Narrow = Ok,
    Nicht_Ok = 2,
    Wide = Nicht_Ok,
    Aborted = 3
}
