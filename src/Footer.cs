/// <summary>
/// Report footer choice of the settings page; only selector indices are used.
/// </summary>
internal enum Footer
{
}
