/// <summary>
/// A second view of the ChannelKind column ImageInfo.CoatingMaterial.
/// </summary>
internal enum ChamberKind
{
    Zwei = 0
}
