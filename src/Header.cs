/// <summary>
/// Report header choice of the settings page; the other values are selector indices.
/// </summary>
internal enum Header
{
    Image = 0
}
