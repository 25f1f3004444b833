namespace AboutBox
{
    using Microsoft.VisualBasic;
    using Microsoft.Win32;
    using System.Windows.Forms;

    internal static class ActivationHelper
    {
        private const string KeyValueName = "LicenseKey";

        /// <summary>
        /// A copy with no stored key passes and runs unregistered. A stored key is sent to the
        /// licence server, and only its answer registers the copy; a refused key fails the check.
        /// </summary>
        internal static bool CheckLicense()
        {
            RegistryKey root = RegistryAccess.OpenAppKey();
            if (root == null)
            {
                return true;
            }
            object key = root.GetValue(KeyValueName);
            root.Close();
            if (key == null)
            {
                return true;
            }
            AppState.IsRegistered = LicenseServer.Validate(key.ToString());
            return AppState.IsRegistered;
        }

        /// <summary>
        /// Asks for a key and sends it to the licence server; a passed key is stored where
        /// CheckLicense reads it, a refused one is reported.
        /// </summary>
        internal static void Register()
        {
            string key = Interaction.InputBox("Enter your licence key.", "Register", "", -1, -1);
            if (key == "")
            {
                return;
            }
            if (LicenseServer.Validate(key))
            {
                RegistryKey root = RegistryAccess.OpenAppKey();
                root.SetValue(KeyValueName, key);
                root.Close();
                AppState.IsRegistered = true;
            }
            else
            {
                MessageBox.Show("The licence key was refused.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
