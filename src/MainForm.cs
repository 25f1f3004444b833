namespace AboutBox {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using App.Text;

    /// <summary>
    /// Lists the sources, finds the numbers that follow the stored tags on a page and opens the
    /// settings and export dialogs; closing it ends the application.
    /// </summary>
    public class MainForm : Form {

        /// <summary>
        /// After the tag: any spaces or punctuation, then a run of digits with spaces and + ( ) - .
        /// inside it, ending on a digit.
        /// </summary>
        private const string NumberPattern = @"[^\w+(]*([+(]*\d(?:[\d +().-]*\d)?)";

        private ListView sourcesListView;

        private TextBox addressTextBox;

        private Button findButton;

        private ListView resultsListView;

        private Button settingsButton;

        private Button exportButton;

        private Button exitButton;

        public MainForm() {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e) {
            RegistryStore.EnsureKeys();
            RegistryStore.LoadLists();
            RegistryStore.PopulateListView(ref sourcesListView);
            // Keys are ensured before the lists are read, and the lists are read before the
            // sources view is filled and the tag lists are synced, so each step sees the result of
            // the one before it.
            AppSettings.SyncValue(RegistryStore.PhoneTags, StringDecoder.GetString198());
            AppSettings.SyncValue(RegistryStore.FaxTags, StringDecoder.GetString197());
        }

        /// <summary>
        /// Takes back a check that put more entries than the limit in the checked state.
        /// </summary>
        private void SourcesListView_ItemChecked(object sender, ItemCheckedEventArgs e) {
            // ItemChecked fires after the state has changed, so CheckedItems already counts this
            // item. With a limit of 3 and three checked, checking a fourth gives 4 and is undone.
            // The undo raises the event again with Checked false, which passes this test.
            if (e.Item.Checked && sourcesListView.CheckedItems.Count > RegistryStore.MaxCheckedItems) {
                e.Item.Checked = false;
            }
        }

        /// <summary>
        /// Lists the number after every occurrence of each tag, with the address the fetch handed
        /// back; a number already listed is not added again.
        /// </summary>
        private void FindButton_Click(object sender, EventArgs e) {
            string address = addressTextBox.Text;
            // The address goes by ref, so results record the address the fetch handed back rather
            // than the typed text. Null means nothing was read and nothing is listed.
            string content = new PageFetcher().FetchPage(ref address);
            if (content == null) {
                MessageBox.Show("The page could not be read.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Phone tags are scanned before fax tags. A number that follows both kinds is
            // therefore listed under the phone tag, because later duplicates are dropped.
            foreach (List<string> tags in new List<string>[] { RegistryStore.PhoneTags, RegistryStore.FaxTags }) {
                foreach (string tag in tags) {
                    // The tag is escaped so regex characters in it match literally. "Tel: +1 (555)
                    // 123-4567." yields "+1 (555) 123-4567", because the run must end on a digit
                    // and the period is left out.
                    foreach (Match match in Regex.Matches(content, Regex.Escape(tag) + NumberPattern)) {
                        AddResult(tag, match.Groups[1].Value, address);
                    }
                }
            }
        }

        private void AddResult(string tag, string number, string address) {
            foreach (ListViewItem listed in resultsListView.Items) {
                // Duplicates are matched by exact number text across all tags and pages, so "555
                // 0101" and "555-0101" are both kept.
                if (listed.SubItems[1].Text == number) {
                    return;
                }
            }
            ListViewItem item = resultsListView.Items.Add(tag);
            item.SubItems.Add(number);
            item.SubItems.Add(address);
        }

        private void SettingsButton_Click(object sender, EventArgs e) {
            new SettingsForm().ShowDialog();
        }

        private void ExportButton_Click(object sender, EventArgs e) {
            new ExportForm(ref resultsListView).ShowDialog();
        }

        /// <summary>
        /// Program runs the message loop without a form, so the loop ends only here.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// FormClosed is wired to ExitButton_Click, so closing the window by any means also calls
        /// Application.Exit.
        /// </summary>
        private void InitializeComponent() {
            sourcesListView = new ListView();
            addressTextBox = new TextBox();
            findButton = new Button();
            resultsListView = new ListView();
            settingsButton = new Button();
            exportButton = new Button();
            exitButton = new Button();
            SuspendLayout();
            sourcesListView.CheckBoxes = true;
            sourcesListView.Location = new Point(12, 12);
            sourcesListView.Name = "sourcesListView";
            sourcesListView.Size = new Size(200, 330);
            sourcesListView.TabIndex = 0;
            sourcesListView.View = View.List;
            sourcesListView.ItemChecked += SourcesListView_ItemChecked;
            addressTextBox.Location = new Point(224, 12);
            addressTextBox.Name = "addressTextBox";
            addressTextBox.Size = new Size(382, 20);
            addressTextBox.TabIndex = 1;
            findButton.Location = new Point(612, 10);
            findButton.Name = "findButton";
            findButton.Size = new Size(75, 23);
            findButton.TabIndex = 2;
            findButton.Text = "Find";
            findButton.UseVisualStyleBackColor = true;
            findButton.Click += FindButton_Click;
            resultsListView.Columns.Add("Tag", 100);
            resultsListView.Columns.Add("Number", 140);
            resultsListView.Columns.Add("Page", 215);
            resultsListView.FullRowSelect = true;
            resultsListView.Location = new Point(224, 44);
            resultsListView.Name = "resultsListView";
            resultsListView.Size = new Size(463, 298);
            resultsListView.TabIndex = 3;
            resultsListView.View = View.Details;
            settingsButton.Location = new Point(12, 352);
            settingsButton.Name = "settingsButton";
            settingsButton.Size = new Size(75, 23);
            settingsButton.TabIndex = 4;
            settingsButton.Text = "Settings";
            settingsButton.UseVisualStyleBackColor = true;
            settingsButton.Click += SettingsButton_Click;
            exportButton.Location = new Point(93, 352);
            exportButton.Name = "exportButton";
            exportButton.Size = new Size(75, 23);
            exportButton.TabIndex = 5;
            exportButton.Text = "Export";
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += ExportButton_Click;
            exitButton.Location = new Point(612, 352);
            exitButton.Name = "exitButton";
            exitButton.Size = new Size(75, 23);
            exitButton.TabIndex = 6;
            exitButton.Text = "Exit";
            exitButton.UseVisualStyleBackColor = true;
            exitButton.Click += ExitButton_Click;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(699, 387);
            Controls.Add(sourcesListView);
            Controls.Add(addressTextBox);
            Controls.Add(findButton);
            Controls.Add(resultsListView);
            Controls.Add(settingsButton);
            Controls.Add(exportButton);
            Controls.Add(exitButton);
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "AboutBox";
            Load += MainForm_Load;
            FormClosed += ExitButton_Click;
            ResumeLayout(false);
        }
    }
}
