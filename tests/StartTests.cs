namespace AboutBox.Tests
{
    using Microsoft.Win32;
    using System.Reflection;
    using Xunit;

    public class StartTests : CleanState
    {
        [Fact]
        public void StartShowsTheMainWindowAndItsClosingEndsTheLoop()
        {
            bool shown = false;
            // Closing the main window calls Application.Exit through FormClosed, which lets Main
            // return.
            Ui.Answer(form => form is MainForm, form => { shown = true; form.Close(); });
            // Main is static and non-public, so it is reached by reflection.
            typeof(MainForm).Assembly.GetType("AboutBox.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            Assert.True(shown);
            Assert.False(AppState.IsRegistered);
        }

        [Fact]
        public void LicenceCheckPassesUnregisteredWithoutKeyAndFailsWithARefusedKey()
        {
            // With no stored key the check passes but the copy stays unregistered; a key that is
            // refused makes the check fail.
            Assert.True(ActivationHelper.CheckLicense());
            Assert.False(AppState.IsRegistered);
            Registry.CurrentUser.CreateSubKey("s264").SetValue("LicenseKey", "any key");
            Assert.False(ActivationHelper.CheckLicense());
            Assert.False(AppState.IsRegistered);
        }
    }
}
