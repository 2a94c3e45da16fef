/// <summary>
/// Subtypes of a record (compared with CacheEntry.SubType as int).
/// </summary>
internal enum ScaleMode
{
    Normalsaugend = 0,
    Tauchdruckend = 1,
    Druckend = 2,
    Saugend = 3,
    VSG_Normalsaugend = 4,
    VSG_Tauchdruckend = 5,
    VSG_Druckend = 6,
    VSG_Saugend = 7,
    VSG_Trockenaufstellung = 8
}
