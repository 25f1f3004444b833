namespace AboutBox
{
    /// <summary>
    /// Process-wide state: IsRegistered is set only by a passed licence check; IsUpdating is set
    /// while the settings dialog downloads the names list.
    /// </summary>
    internal static class AppState
    {
        internal static bool IsRegistered = false;
        internal static bool IsUpdating = false;
    }
}
