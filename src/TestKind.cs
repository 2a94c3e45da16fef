/// <summary>
/// The four record kinds; each has five names (the database's, the run's, the form's, the
/// page's and the report's). Aliased values print an unspecified name, so labels map explicitly.
/// </summary>
internal enum TestKind
{
    Link = 0,
    Wasserdruckpruefung = Link,
    Leak = Link,
    TypeA = Link,
    Multichannel = Link,
    Layout = 1,
    Volumenstrompruefung = Layout,
    Flow = Layout,
    TypeB = Layout,
    Photometrie = Layout,
    Image = 2,
    Gegenstrompruefung = Image,
    Mass = Image,
    TypeC = Image,
    Beton = Image,
    Text = 3,
    Leistungspruefung = Text,
    MassEffect = Text,
    TypeD = Text,
    Radiometrie = Text
}
