namespace AboutBox
{
    using App.Text;
    using Microsoft.Win32;

    internal static class RegistryAccess
    {
        /// <summary>
        /// Opens the application key under CurrentUser writable, creating it when missing. Returns
        /// null when the key can't be had; callers close what they get.
        /// </summary>
        internal static RegistryKey OpenAppKey()
        {
            try
            {
                return Registry.CurrentUser.CreateSubKey(StringDecoder.GetString264());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The same key as OpenAppKey, under the name the settings dialog uses.
        /// </summary>
        internal static RegistryKey OpenRootKey()
        {
            return OpenAppKey();
        }
    }
}
