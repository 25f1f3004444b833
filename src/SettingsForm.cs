/*
 * Edits settings held by AppSettings and RegistryStore. The load handler fills the controls from
 * them, and the OK handler writes them back before closing. Two handlers fetch text through
 * PageFetcher. One stores a downloaded name list in a registry subkey and in
 * RegistryStore.PendingNames. The other passes a fetched list to AppSettings.ImportList once it
 * finds three marker strings in it.
 */
namespace AboutBox {
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Text;

    public class SettingsForm : Form {

        private IContainer components;

        private Button cancelButton;

        private Button okButton;

        private TabControl tabControl;

        private TabPage generalTabPage;

        private Button updateButton;

        private Label maxItemsLabel;

        private NumericUpDown maxItemsUpDown;

        private TabPage filtersTabPage;

        private CheckBox optionCheckBox;

        private Button importButton;

        private GroupBox faxTagsGroupBox;

        private TextBox faxTagsTextBox;

        private GroupBox phoneTagsGroupBox;

        private TextBox phoneTagsTextBox;

        private TabPage namesTabPage;

        private Label seenLabel;

        private Label addedLabel;

        private TextBox seenTextBox;

        private TextBox addedTextBox;

        public SettingsForm() {
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e) {
            // Setting Value throws ArgumentOutOfRangeException if MaxCheckedItems lies outside the
            // control's Minimum to Maximum range.
            maxItemsUpDown.Value = RegistryStore.MaxCheckedItems;
            if (AppState.IsRegistered) {
                // The update button is enabled here only when AppState.IsRegistered is true;
                // otherwise it keeps its designer state.
                updateButton.Enabled = true;
            }
            // Fills each text box under the same keys that the OK handler saves under.
            AppSettings.SyncValue(ref phoneTagsTextBox, StringDecoder.GetString198());
            AppSettings.SyncValue(ref faxTagsTextBox, StringDecoder.GetString197());
            AppSettings.SyncValue(ref seenTextBox, StringDecoder.GetString474());
            AppSettings.SyncValue(ref addedTextBox, StringDecoder.GetString475());
            optionCheckBox.Checked = AppSettings.OptionEnabled;
        }

        private void CloseButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void SaveButton_Click(object sender, EventArgs e) {
            try {
                AppSettings.SyncValue(addedTextBox.Text, StringDecoder.GetString475());
                AppSettings.SyncValue(RegistryStore.AddedNames, StringDecoder.GetString475());
            } catch {
            }
            try {
                AppSettings.SyncValue(seenTextBox.Text, StringDecoder.GetString474());
                AppSettings.SyncValue(RegistryStore.SeenNames, StringDecoder.GetString474());
            } catch {
            }
            try {
                AppSettings.SyncValue(faxTagsTextBox.Text, StringDecoder.GetString197());
                AppSettings.SyncValue(RegistryStore.FaxTags, StringDecoder.GetString197());
            } catch {
            }
            try {
                AppSettings.SyncValue(phoneTagsTextBox.Text, StringDecoder.GetString198());
                AppSettings.SyncValue(RegistryStore.PhoneTags, StringDecoder.GetString198());
            } catch {
            }
            RegistryStore.MaxCheckedItems = (int)maxItemsUpDown.Value;
            AppSettings.OptionEnabled = optionCheckBox.Checked;
            Close();
        }

        private void ShowInfoMessage() {
            MessageBox.Show(StringDecoder.GetString276(), StringDecoder.GetString277(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// AppState.IsUpdating stays true for the whole fetch and is reset in the outer finally,
        /// even when the fetch or the registry work throws.
        /// </summary>
        private void DownloadPendingNames(object sender, EventArgs e) {
            try {
                AppState.IsUpdating = true;
                PageFetcher fetcher = new PageFetcher();
                string content = fetcher.FetchContent(StringDecoder.GetString258(), true);
                if (content != null && content != StringDecoder.GetString2()) {
                    // Four separators are each replaced by GetString78, so the stored value uses a
                    // single separator.
                    content = content.Replace(StringDecoder.GetString261(), StringDecoder.GetString78());
                    content = content.Replace(StringDecoder.GetString262(), StringDecoder.GetString78());
                    content = content.Replace(StringDecoder.GetString260(), StringDecoder.GetString78());
                    content = content.Replace(StringDecoder.GetString259(), StringDecoder.GetString78());
                    // If the root key cannot be opened, the return still runs both finally blocks,
                    // so IsUpdating is reset, but no message is shown.
                    RegistryKey rootKey = RegistryAccess.OpenRootKey();
                    RegistryKey subKey = null;
                    try {
                        if (rootKey == null) {
                            return;
                        }
                        // Opened writable, and created when missing, so SetValue has a key to
                        // write to.
                        subKey = rootKey.OpenSubKey(StringDecoder.GetString257(), true);
                        if (subKey == null) {
                            subKey = rootKey.CreateSubKey(StringDecoder.GetString257());
                        }
                        subKey.SetValue(StringDecoder.GetString217(), content);
                        string[] separators = new string[] {
                            StringDecoder.GetString259(),
                            StringDecoder.GetString260(),
                            StringDecoder.GetString261(),
                            StringDecoder.GetString262(),
                            StringDecoder.GetString78(),
                            StringDecoder.GetString77()
                        };
                        // The split still lists all six separators, including GetString77, which
                        // the replacements above leave untouched. RemoveEmptyEntries drops the
                        // empty pieces that adjacent separators would produce.
                        string[] names = content.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        // Clearing first replaces the pending list rather than appending to it, so
                        // names missing from the download disappear.
                        RegistryStore.PendingNames.Clear();
                        foreach (string text in names) {
                            RegistryStore.PendingNames.Add(text);
                        }
                        MessageBox.Show(StringDecoder.GetString476(), StringDecoder.GetString257(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } finally {
                        if (rootKey != null) {
                            rootKey.Close();
                        }
                        if (subKey != null) {
                            subKey.Close();
                        }
                    }
                } else {
                    MessageBox.Show(StringDecoder.GetString477(), StringDecoder.GetString478(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            } catch {
                MessageBox.Show(StringDecoder.GetString477(), StringDecoder.GetString478(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } finally {
                AppState.IsUpdating = false;
            }
        }

        private void ImportButton_Click(object sender, EventArgs e) {
            PageFetcher fetcher = new PageFetcher();
            string content = fetcher.FetchContent(StringDecoder.GetString479(), true);
            if (content != null && content != StringDecoder.GetString2()) {
                // All three markers must occur somewhere in the content; their order and position
                // are not checked.
                if (content.IndexOf(StringDecoder.GetString480()) >= 0 && content.IndexOf(StringDecoder.GetString481()) >= 0 && content.IndexOf(StringDecoder.GetString482()) >= 0) {
                    try {
                        // If ImportList or the refresh throws, the error is shown and the method
                        // returns before the success message.
                        AppSettings.ImportList(content);
                        // Refreshes the tag boxes so they show the imported values.
                        AppSettings.SyncValue(ref phoneTagsTextBox, StringDecoder.GetString198());
                        AppSettings.SyncValue(ref faxTagsTextBox, StringDecoder.GetString197());
                    } catch {
                        MessageBox.Show(StringDecoder.GetString483(), StringDecoder.GetString484(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    MessageBox.Show(StringDecoder.GetString485(), StringDecoder.GetString486(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else {
                    MessageBox.Show(StringDecoder.GetString487(), StringDecoder.GetString488(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            } else {
                MessageBox.Show(StringDecoder.GetString489(), StringDecoder.GetString488(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Each pair writes the text box value and then the RegistryStore value under the same key.
        /// Each pair has its own empty catch, so a failure in one still lets the others, the item
        /// limit and the option be saved.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e) {
            try {
                AppSettings.SyncValue(addedTextBox.Text, StringDecoder.GetString475());
                AppSettings.SyncValue(RegistryStore.AddedNames, StringDecoder.GetString475());
            } catch {
            }
            try {
                AppSettings.SyncValue(seenTextBox.Text, StringDecoder.GetString474());
                AppSettings.SyncValue(RegistryStore.SeenNames, StringDecoder.GetString474());
            } catch {
            }
            try {
                AppSettings.SyncValue(faxTagsTextBox.Text, StringDecoder.GetString197());
                AppSettings.SyncValue(RegistryStore.FaxTags, StringDecoder.GetString197());
            } catch {
            }
            try {
                AppSettings.SyncValue(phoneTagsTextBox.Text, StringDecoder.GetString198());
                AppSettings.SyncValue(RegistryStore.PhoneTags, StringDecoder.GetString198());
            } catch {
            }
            // NumericUpDown.Value is a decimal, and the cast drops any fractional part.
            RegistryStore.MaxCheckedItems = (int)maxItemsUpDown.Value;
            AppSettings.OptionEnabled = optionCheckBox.Checked;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket maxItemsUpDown so that its range and value from the
        /// resources are applied together. The update button is wired to DownloadPendingNames, and
        /// the import button to ImportButton_Click.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            cancelButton = new Button();
            okButton = new Button();
            tabControl = new TabControl();
            generalTabPage = new TabPage();
            updateButton = new Button();
            maxItemsLabel = new Label();
            maxItemsUpDown = new NumericUpDown();
            filtersTabPage = new TabPage();
            optionCheckBox = new CheckBox();
            importButton = new Button();
            faxTagsGroupBox = new GroupBox();
            faxTagsTextBox = new TextBox();
            phoneTagsGroupBox = new GroupBox();
            phoneTagsTextBox = new TextBox();
            namesTabPage = new TabPage();
            seenLabel = new Label();
            addedLabel = new Label();
            seenTextBox = new TextBox();
            addedTextBox = new TextBox();
            tabControl.SuspendLayout();
            generalTabPage.SuspendLayout();
            maxItemsUpDown.BeginInit();
            filtersTabPage.SuspendLayout();
            faxTagsGroupBox.SuspendLayout();
            phoneTagsGroupBox.SuspendLayout();
            namesTabPage.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(cancelButton, StringDecoder.GetString490());
            cancelButton.Name = StringDecoder.GetString490();
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += CancelButton_Click;
            resources.ApplyResources(okButton, StringDecoder.GetString491());
            okButton.Name = StringDecoder.GetString491();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            tabControl.Controls.Add(generalTabPage);
            tabControl.Controls.Add(filtersTabPage);
            tabControl.Controls.Add(namesTabPage);
            resources.ApplyResources(tabControl, StringDecoder.GetString67());
            tabControl.Name = StringDecoder.GetString67();
            tabControl.SelectedIndex = 0;
            generalTabPage.BackColor = Color.FromArgb(250, 250, 250);
            generalTabPage.Controls.Add(updateButton);
            generalTabPage.Controls.Add(maxItemsLabel);
            generalTabPage.Controls.Add(maxItemsUpDown);
            resources.ApplyResources(generalTabPage, StringDecoder.GetString492());
            generalTabPage.Name = StringDecoder.GetString492();
            generalTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(updateButton, StringDecoder.GetString493());
            updateButton.Name = StringDecoder.GetString493();
            updateButton.UseVisualStyleBackColor = true;
            updateButton.Click += DownloadPendingNames;
            resources.ApplyResources(maxItemsLabel, StringDecoder.GetString22());
            maxItemsLabel.Name = StringDecoder.GetString22();
            resources.ApplyResources(maxItemsUpDown, StringDecoder.GetString494());
            maxItemsUpDown.Name = StringDecoder.GetString494();
            filtersTabPage.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(filtersTabPage, StringDecoder.GetString495());
            filtersTabPage.Controls.Add(optionCheckBox);
            filtersTabPage.Controls.Add(importButton);
            filtersTabPage.Controls.Add(faxTagsGroupBox);
            filtersTabPage.Controls.Add(phoneTagsGroupBox);
            filtersTabPage.Name = StringDecoder.GetString495();
            filtersTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(optionCheckBox, StringDecoder.GetString136());
            optionCheckBox.Name = StringDecoder.GetString136();
            optionCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(importButton, StringDecoder.GetString496());
            importButton.Name = StringDecoder.GetString496();
            importButton.UseVisualStyleBackColor = true;
            importButton.Click += ImportButton_Click;
            faxTagsGroupBox.Controls.Add(faxTagsTextBox);
            resources.ApplyResources(faxTagsGroupBox, StringDecoder.GetString497());
            faxTagsGroupBox.ForeColor = SystemColors.ActiveCaptionText;
            faxTagsGroupBox.Name = StringDecoder.GetString497();
            faxTagsGroupBox.TabStop = false;
            faxTagsTextBox.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(faxTagsTextBox, StringDecoder.GetString498());
            faxTagsTextBox.Name = StringDecoder.GetString498();
            phoneTagsGroupBox.Controls.Add(phoneTagsTextBox);
            resources.ApplyResources(phoneTagsGroupBox, StringDecoder.GetString499());
            phoneTagsGroupBox.ForeColor = SystemColors.ActiveCaptionText;
            phoneTagsGroupBox.Name = StringDecoder.GetString499();
            phoneTagsGroupBox.TabStop = false;
            phoneTagsTextBox.BackColor = Color.FromArgb(250, 250, 250);
            resources.ApplyResources(phoneTagsTextBox, StringDecoder.GetString500());
            phoneTagsTextBox.Name = StringDecoder.GetString500();
            namesTabPage.BackColor = Color.FromArgb(250, 250, 250);
            namesTabPage.Controls.Add(seenLabel);
            namesTabPage.Controls.Add(addedLabel);
            namesTabPage.Controls.Add(seenTextBox);
            namesTabPage.Controls.Add(addedTextBox);
            resources.ApplyResources(namesTabPage, StringDecoder.GetString501());
            namesTabPage.Name = StringDecoder.GetString501();
            namesTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(seenLabel, StringDecoder.GetString25());
            seenLabel.Name = StringDecoder.GetString25();
            resources.ApplyResources(addedLabel, StringDecoder.GetString90());
            addedLabel.Name = StringDecoder.GetString90();
            resources.ApplyResources(seenTextBox, StringDecoder.GetString502());
            seenTextBox.Name = StringDecoder.GetString502();
            resources.ApplyResources(addedTextBox, StringDecoder.GetString503());
            addedTextBox.Name = StringDecoder.GetString503();
            resources.ApplyResources(this, StringDecoder.GetString69());
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.GradientInactiveCaption;
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(tabControl);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.GetString504();
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Load += SettingsForm_Load;
            tabControl.ResumeLayout(false);
            generalTabPage.ResumeLayout(false);
            generalTabPage.PerformLayout();
            maxItemsUpDown.EndInit();
            filtersTabPage.ResumeLayout(false);
            filtersTabPage.PerformLayout();
            faxTagsGroupBox.ResumeLayout(false);
            faxTagsGroupBox.PerformLayout();
            phoneTagsGroupBox.ResumeLayout(false);
            phoneTagsGroupBox.PerformLayout();
            namesTabPage.ResumeLayout(false);
            namesTabPage.PerformLayout();
            ResumeLayout(false);
        }
    }
}
