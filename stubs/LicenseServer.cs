// Stand-in for the licence server, which can't be had here: it refuses every key.
namespace AboutBox
{
    internal static class LicenseServer
    {
        internal static bool Validate(string key)
        {
            return false;
        }
    }
}
