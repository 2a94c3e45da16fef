/// <summary>
/// The default 0 never enters the refill phase.
/// </summary>
internal enum JaNein
{
    Ja = 1
}
