internal enum ChannelKind
{
    Ungiessen = 0,
    Beton = 1
}
