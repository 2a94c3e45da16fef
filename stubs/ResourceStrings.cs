// Stand-in for the program's hidden strings. The real texts are kept out of this source;
// every id answers an empty string, and no text is written here for any id.
internal static class ResourceStrings
{
    public static string GetString(int id)
    {
        return string.Empty;
    }
}
