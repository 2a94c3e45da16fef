internal enum ShapeKind
{
    Runde = 0,
    Zylinder = Runde,
    Quader = 1,
    Gemischt = 2
}
