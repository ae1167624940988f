namespace Utils.Identifiers
{
    /// <summary>
    /// Nothing in this namespace is used; callers import it, and a namespace exists in the
    /// assembly only while it holds a type.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
