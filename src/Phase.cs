/// <summary>
/// Phases of a test run, in the order the run passes through them.
/// </summary>
internal enum Phase
{
    Vorbereitung = 0,
    Beruhigung = 1,
    Prüfen = 2,
    Auffüllen = 3,
    Ablassen = 4,
    Ende = 5
}
