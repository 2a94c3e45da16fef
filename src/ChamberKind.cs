/// <summary>
/// A second view of the ChannelKind column ImageInfo.bho.
/// </summary>
internal enum ChamberKind
{
    Zwei = 0
}
