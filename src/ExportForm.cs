/*
 * Writes the text of sub-items 1 and 2 of each row in a caller's ListView to one or two files. Two
 * groups of radio buttons pick the layout: content (single, combined, separate) and format (line,
 * column, delimited). ExportButton_Click offers registration first and goes on only when
 * AppState.IsRegistered is true. The streams and writers are fields shared with CloseStreams,
 * which each export branch calls in its finally block before closing the form.
 */
namespace AboutBox {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using App.Text;

    public class ExportForm : Form {

        /// <summary>
        /// Source rows, set only by the ListView constructor; the parameterless constructor leaves
        /// it null.
        /// </summary>
        private ListView listView;

        private FileStream fileStream;

        /// <summary>
        /// Opened only in the separate mode, at a path built from the chosen file name.
        /// </summary>
        private FileStream secondFileStream;

        private StreamWriter writer;

        private StreamWriter secondWriter;

        private IContainer components;

        private ToolTip toolTip;

        private Button exportButton;

        private Button closeButton;

        private RadioButton combinedRadioButton;

        private RadioButton separateRadioButton;

        private RadioButton singleRadioButton;

        private GroupBox contentGroupBox;

        private RadioButton lineFormatRadioButton;

        private RadioButton columnFormatRadioButton;

        private RadioButton delimitedFormatRadioButton;

        private GroupBox formatGroupBox;

        public ExportForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameter only passes the caller's variable; the form keeps the same ListView
        /// object, so the export reads its items as they are at click time.
        /// </summary>
        public ExportForm(ref ListView items) {
            InitializeComponent();
            listView = items;
        }

        private void ExportButton_Click(object sender, EventArgs e) {
            // The prompt appears only for unregistered users, and Register runs only on Yes. The
            // next check reads AppState again, so a registration that succeeds here lets the
            // export continue at once.
            if (!AppState.IsRegistered && MessageBox.Show(StringDecoder.GetString452(), StringDecoder.GetString453(), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                ActivationHelper.Register();
            }
            if (AppState.IsRegistered) {
                SaveFileDialog dialog = new SaveFileDialog();
                // The line format gets one filter and default extension; the column and delimited
                // formats share another.
                if (lineFormatRadioButton.Checked) {
                    dialog.Filter = StringDecoder.GetString454();
                    dialog.DefaultExt = StringDecoder.GetString455();
                } else if (columnFormatRadioButton.Checked || delimitedFormatRadioButton.Checked) {
                    dialog.Filter = StringDecoder.GetString456();
                    dialog.DefaultExt = StringDecoder.GetString281();
                }
                // The dialog result is ignored; whether a file was chosen is judged from FileName
                // alone.
                dialog.ShowDialog();
                string fileName = dialog.FileName;
                dialog.Dispose();

                // Goes on only when the dialog returned a name that is not null and differs from
                // the GetString2 value.
                if (fileName != null && fileName != StringDecoder.GetString2()) {
                    // With a row whose sub-items 1 and 2 are A and B, single writes A, combined
                    // writes A and B as one record, and separate writes A to the chosen file and B
                    // to the derived one.
                    if (singleRadioButton.Checked) {
                        try {
                            fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                            writer = new StreamWriter(fileStream);
                            // The line and column formats produce the same output here, each value
                            // followed by GetString261; only the delimited format uses
                            // GetString262.
                            if (lineFormatRadioButton.Checked || columnFormatRadioButton.Checked) {
                                foreach (ListViewItem listViewItem in listView.Items) {
                                    writer.Write(listViewItem.SubItems[1].Text + StringDecoder.GetString261());
                                }
                            } else if (delimitedFormatRadioButton.Checked) {
                                foreach (ListViewItem listViewItem in listView.Items) {
                                    writer.Write(listViewItem.SubItems[1].Text + StringDecoder.GetString262());
                                }
                            }
                            // Shown inside the try, so it appears only when every write succeeded.
                            MessageBox.Show(StringDecoder.GetString457(), StringDecoder.GetString458(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        } catch {
                            MessageBox.Show(StringDecoder.GetString459(), StringDecoder.GetString460(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } finally {
                            CloseStreams();
                            Close();
                        }
                    } else if (combinedRadioButton.Checked) {
                        try {
                            fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                            writer = new StreamWriter(fileStream);
                            // All three formats write the same record: sub-item 1, the
                            // GetString461 joiner, sub-item 2, then GetString261.
                            if (lineFormatRadioButton.Checked || columnFormatRadioButton.Checked || delimitedFormatRadioButton.Checked) {
                                foreach (ListViewItem listViewItem in listView.Items) {
                                    writer.Write(listViewItem.SubItems[1].Text + StringDecoder.GetString461() + listViewItem.SubItems[2].Text + StringDecoder.GetString261());
                                }
                            }
                            MessageBox.Show(StringDecoder.GetString457(), StringDecoder.GetString458(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        } catch {
                            MessageBox.Show(StringDecoder.GetString459(), StringDecoder.GetString460(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } finally {
                            CloseStreams();
                            Close();
                        }
                    } else if (separateRadioButton.Checked) {
                        try {
                            fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                            // The second path inserts GetString462 at the last position of
                            // GetString127 in the file name. If GetString127 does not occur,
                            // LastIndexOf returns -1 and Insert throws; the catch then reports
                            // failure, after the first file has already been created.
                            secondFileStream = new FileStream(fileName.Insert(fileName.LastIndexOf(StringDecoder.GetString127()), StringDecoder.GetString462()), FileMode.Create, FileAccess.Write);
                            writer = new StreamWriter(fileStream);
                            secondWriter = new StreamWriter(secondFileStream);
                            if (lineFormatRadioButton.Checked || columnFormatRadioButton.Checked) {
                                foreach (ListViewItem listViewItem in listView.Items) {
                                    writer.Write(listViewItem.SubItems[1].Text + StringDecoder.GetString261());
                                    secondWriter.Write(listViewItem.SubItems[2].Text + StringDecoder.GetString261());
                                }
                            } else if (delimitedFormatRadioButton.Checked) {
                                // In the delimited format only the first file uses GetString262;
                                // the second file still ends each value with GetString261.
                                foreach (ListViewItem listViewItem in listView.Items) {
                                    writer.Write(listViewItem.SubItems[1].Text + StringDecoder.GetString262());
                                    secondWriter.Write(listViewItem.SubItems[2].Text + StringDecoder.GetString261());
                                }
                            }
                            MessageBox.Show(StringDecoder.GetString457(), StringDecoder.GetString458(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        } catch {
                            MessageBox.Show(StringDecoder.GetString459(), StringDecoder.GetString460(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        } finally {
                            CloseStreams();
                            Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each writer is closed before its stream so its buffered text reaches the file first.
        /// Every field is set to null, so a repeated call does nothing and the next export starts
        /// from empty fields. In the single and combined modes the second pair is null and is
        /// skipped.
        /// </summary>
        private void CloseStreams() {
            if (secondWriter != null) {
                secondWriter.Close();
            }
            secondWriter = null;
            if (secondFileStream != null) {
                secondFileStream.Close();
            }
            secondFileStream = null;
            if (writer != null) {
                writer.Close();
            }
            writer = null;
            if (fileStream != null) {
                fileStream.Close();
            }
            fileStream = null;
        }

        private void CloseButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void ExportForm_Load(object sender, EventArgs e) { }

        /// <summary>
        /// Disposes the container that owns the tool tip created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each group box holds its own radio buttons, so choices are exclusive within a group.
        /// singleRadioButton and lineFormatRadioButton start checked, so the export's if chains
        /// find a matching branch from the start.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportForm));
            toolTip = new ToolTip(components);
            exportButton = new Button();
            closeButton = new Button();
            combinedRadioButton = new RadioButton();
            separateRadioButton = new RadioButton();
            singleRadioButton = new RadioButton();
            contentGroupBox = new GroupBox();
            lineFormatRadioButton = new RadioButton();
            columnFormatRadioButton = new RadioButton();
            delimitedFormatRadioButton = new RadioButton();
            formatGroupBox = new GroupBox();
            contentGroupBox.SuspendLayout();
            formatGroupBox.SuspendLayout();
            SuspendLayout();
            exportButton.FlatAppearance.BorderColor = Color.Silver;
            exportButton.FlatAppearance.BorderSize = 0;
            exportButton.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            resources.ApplyResources(exportButton, StringDecoder.GetString463());
            exportButton.ForeColor = Color.FromArgb(52, 96, 133);
            exportButton.Name = StringDecoder.GetString463();
            toolTip.SetToolTip(exportButton, resources.GetString(StringDecoder.GetString464()));
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += ExportButton_Click;

            closeButton.FlatAppearance.BorderColor = Color.Silver;
            closeButton.FlatAppearance.BorderSize = 0;
            closeButton.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            resources.ApplyResources(closeButton, StringDecoder.GetString465());
            closeButton.ForeColor = Color.IndianRed;
            closeButton.Name = StringDecoder.GetString465();
            toolTip.SetToolTip(closeButton, resources.GetString(StringDecoder.GetString466()));
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += CloseButton_Click;

            resources.ApplyResources(combinedRadioButton, StringDecoder.GetString467());
            combinedRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            combinedRadioButton.Name = StringDecoder.GetString467();
            combinedRadioButton.TabStop = true;
            combinedRadioButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(separateRadioButton, StringDecoder.GetString468());
            separateRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            separateRadioButton.Name = StringDecoder.GetString468();
            separateRadioButton.TabStop = true;
            separateRadioButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(singleRadioButton, StringDecoder.GetString469());
            singleRadioButton.Checked = true;
            singleRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            singleRadioButton.Name = StringDecoder.GetString469();
            singleRadioButton.TabStop = true;
            singleRadioButton.UseVisualStyleBackColor = true;

            contentGroupBox.Controls.Add(singleRadioButton);
            contentGroupBox.Controls.Add(separateRadioButton);
            contentGroupBox.Controls.Add(combinedRadioButton);
            resources.ApplyResources(contentGroupBox, StringDecoder.GetString110());
            contentGroupBox.ForeColor = Color.IndianRed;
            contentGroupBox.Name = StringDecoder.GetString110();
            contentGroupBox.TabStop = false;

            resources.ApplyResources(lineFormatRadioButton, StringDecoder.GetString470());
            lineFormatRadioButton.Checked = true;
            lineFormatRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            lineFormatRadioButton.Name = StringDecoder.GetString470();
            lineFormatRadioButton.TabStop = true;
            lineFormatRadioButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(columnFormatRadioButton, StringDecoder.GetString471());
            columnFormatRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            columnFormatRadioButton.Name = StringDecoder.GetString471();
            columnFormatRadioButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(delimitedFormatRadioButton, StringDecoder.GetString472());
            delimitedFormatRadioButton.ForeColor = Color.FromArgb(52, 96, 133);
            delimitedFormatRadioButton.Name = StringDecoder.GetString472();
            delimitedFormatRadioButton.UseVisualStyleBackColor = true;

            formatGroupBox.Controls.Add(delimitedFormatRadioButton);
            formatGroupBox.Controls.Add(columnFormatRadioButton);
            formatGroupBox.Controls.Add(lineFormatRadioButton);
            resources.ApplyResources(formatGroupBox, StringDecoder.GetString96());
            formatGroupBox.ForeColor = Color.IndianRed;
            formatGroupBox.Name = StringDecoder.GetString96();
            formatGroupBox.TabStop = false;

            resources.ApplyResources(this, StringDecoder.GetString69());
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.GradientInactiveCaption;
            Controls.Add(closeButton);
            Controls.Add(contentGroupBox);
            Controls.Add(exportButton);
            Controls.Add(formatGroupBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.GetString473();
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Load += ExportForm_Load;
            contentGroupBox.ResumeLayout(false);
            contentGroupBox.PerformLayout();
            formatGroupBox.ResumeLayout(false);
            formatGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
