/// <summary>
/// Stored as a bool: true reads as Active.
/// </summary>
internal enum Activation
{
    Active = 0,
    Inactive = 1
}
