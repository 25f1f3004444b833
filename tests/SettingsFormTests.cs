namespace AboutBox.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    public class SettingsFormTests : CleanState, IDisposable
    {
        private readonly MainForm mainForm = Ui.ShowMainForm();

        public void Dispose()
        {
            this.mainForm.Dispose();
        }

        /// <summary>
        /// Opens the settings dialog from the main window's button, runs the steps in it and ends
        /// with the named button.
        /// </summary>
        private void InSettings(Action<SettingsForm> steps, string button)
        {
            // The answer is queued before the click because the settings dialog is modal and
            // blocks.
            Ui.Answer(form => form is SettingsForm, form => { steps((SettingsForm) form); Ui.Click(form, button); });
            Ui.Click(this.mainForm, "Settings");
        }

        private static TextBox Box(SettingsForm form, string name)
        {
            return Ui.Field<TextBox>(form, name);
        }

        [Fact]
        public void OkStoresTheBoxesTheLimitAndTheOptionAndCancelStoresNothing()
        {
            this.InSettings(form =>
            {
                // The duplicate "Tel" is stored once, and the empty line in the seen box is
                // dropped.
                Box(form, "phoneTagsTextBox").Text = "Tel\nPhone\nTel";
                Box(form, "faxTagsTextBox").Text = "Fax";
                Box(form, "seenTextBox").Text = "a\n\nb";
                Box(form, "addedTextBox").Text = "c";
                Ui.Field<NumericUpDown>(form, "maxItemsUpDown").Value = 5;
                Ui.Field<CheckBox>(form, "optionCheckBox").Checked = true;
            }, "OK");
            Assert.Equal(new[] { "Tel", "Phone" }, RegistryStore.PhoneTags);
            Assert.Equal(new[] { "Fax" }, RegistryStore.FaxTags);
            Assert.Equal(new[] { "a", "b" }, RegistryStore.SeenNames);
            Assert.Equal(new[] { "c" }, RegistryStore.AddedNames);
            Assert.Equal(5, RegistryStore.MaxCheckedItems);
            string[] shown = null;
            this.InSettings(form =>
            {
                shown = new[] { Box(form, "phoneTagsTextBox").Text, Box(form, "seenTextBox").Text, Ui.Field<CheckBox>(form, "optionCheckBox").Checked.ToString() };
                Box(form, "phoneTagsTextBox").Text = "Mobile";
                Ui.Field<CheckBox>(form, "optionCheckBox").Checked = false;
            }, "Cancel");
            // Reopening shows what OK stored, not the unsaved edits. Each entry is followed by the
            // separator the dialog joins with.
            Assert.Equal(new[] { "Tels78Phones78", "as78bs78", "True" }, shown);
            Assert.Equal(new[] { "Tel", "Phone" }, RegistryStore.PhoneTags);
            // Cancel stored nothing: a third opening still shows the values saved by OK.
            this.InSettings(form => shown = new[] { Box(form, "phoneTagsTextBox").Text, Ui.Field<CheckBox>(form, "optionCheckBox").Checked.ToString() }, "Cancel");
            Assert.Equal(new[] { "Tels78Phones78", "True" }, shown);
        }

        [Fact]
        public void UpdateFillsThePendingNamesAndAFailedDownloadKeepsThem()
        {
            AppState.IsRegistered = true;
            using (PageServer server = new PageServer(8765))
            {
                // Names are served one per line; the trailing newline adds no empty entry.
                server.Pages["/s258"] = "alpha\nbeta\n";
                Ui.AnswerMessage("s257", "OK");
                this.InSettings(form => Ui.Click(form, "Update"), "Cancel");
                Assert.Equal(new[] { "alpha", "beta" }, RegistryStore.PendingNames);
                RegistryStore.PendingNames.Clear();
                // Clearing memory and reloading shows the names were persisted, not just held in
                // memory.
                RegistryStore.LoadLists();
                Assert.Equal(new[] { "alpha", "beta" }, RegistryStore.PendingNames);
                // Without the page the server answers 404, so the update fails and the pending
                // names are kept.
                server.Pages.Remove("/s258");
                bool failed = false;
                Ui.Answer(form => form.Text == "s478", form => { failed = true; Ui.Click(form, "OK"); });
                this.InSettings(form => Ui.Click(form, "Update"), "Cancel");
                Assert.True(failed);
                Assert.Equal(new[] { "alpha", "beta" }, RegistryStore.PendingNames);
            }
        }

        [Fact]
        public void ImportFillsTheTagBoxesAndRefusesAnotherFormat()
        {
            using (PageServer server = new PageServer(8765))
            {
                string[] shown = null;
                bool refused = false;
                server.Pages["/s479"] = "s480\nTel\nPhone\ns481\nFax\ns482\n";
                Ui.AnswerMessage("s486", "OK");
                this.InSettings(form =>
                {
                    // PerformClick only acts on a control that can be selected, so the tab holding
                    // Import must be showing.
                    Ui.Field<TabControl>(form, "tabControl").SelectedIndex = 1;
                    Ui.Click(form, "Import");
                    // This list lacks the markers, so the second import is refused and the boxes
                    // keep the first import.
                    server.Pages["/s479"] = "Mobile\nFax\n";
                    Ui.Answer(message => message.Text == "s488", message => { refused = true; Ui.Click(message, "OK"); });
                    Ui.Click(form, "Import");
                    shown = new[] { Box(form, "phoneTagsTextBox").Text, Box(form, "faxTagsTextBox").Text };
                }, "Cancel");
                Assert.True(refused);
                Assert.Equal(new[] { "\nTel\nPhone\n", "\nFax\n" }, shown);
            }
        }
    }
}
