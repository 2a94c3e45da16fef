internal enum LinkStyle
{
}
