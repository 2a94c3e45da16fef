internal enum ScopeKind
{
}
