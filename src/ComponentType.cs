internal enum ComponentType
{
    Beton = 1
}
