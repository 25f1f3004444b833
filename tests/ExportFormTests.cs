namespace AboutBox.Tests
{
    using App.Text;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class ExportFormTests : CleanState, IDisposable
    {
        private const string Page = "http://127.0.0.1:8766/page";
        /// <summary>
        /// Each test instance gets a fresh folder, so listing it shows only that test's output.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly MainForm mainForm;
        private bool closedItself;

        /// <summary>
        /// The main window with two results, found on a page as the Find button does.
        /// </summary>
        public ExportFormTests()
        {
            Directory.CreateDirectory(this.folder);
            AppSettings.SyncValue("Tel", StringDecoder.GetString198());
            this.mainForm = Ui.ShowMainForm();
            // Find runs synchronously, so the page has been fetched before the server is disposed.
            using (PageServer server = new PageServer(8766))
            {
                server.Pages["/page"] = "s667 Tel: 555-0101, Tel: 555-0202";
                Ui.Field<TextBox>(this.mainForm, "addressTextBox").Text = Page;
                Ui.Click(this.mainForm, "Find");
            }
        }

        public void Dispose()
        {
            this.mainForm.Dispose();
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Opens Export from the main window, picks the content and format, exports and, when the
        /// save dialog opens, saves to path; returns the caption of the message shown after it and
        /// notes whether the export closed the dialog.
        /// </summary>
        private string Export(string content, string format, string path)
        {
            string caption = null;
            // Answers are queued before the click at the end because ShowDialog blocks. Their
            // timers then drive each dialog in the order it opens.
            Ui.Answer(form => form is ExportForm, form =>
            {
                Ui.Find<RadioButton>(form, button => button.Text == content).Checked = true;
                Ui.Find<RadioButton>(form, button => button.Text == format).Checked = true;
                Ui.Click(form, "Export");
                // Visible is read right after Export: false means the export closed the dialog
                // itself. Close makes the modal call return either way.
                this.closedItself = !form.Visible;
                form.Close();
            });
            Ui.Answer(form => form.Text == "Save As", form =>
            {
                // The file name box of the save dialog is the combo box that starts empty.
                Ui.Find<ComboBox>(form, box => box.Text == "").Text = path;
                Ui.Click(form, "Save");
            });
            // The caption stays null when no message appears, which the unregistered test relies
            // on.
            Ui.Answer(form => form.Text == "s458" || form.Text == "s460", form => { caption = form.Text; Ui.Click(form, "OK"); });
            Ui.Click(this.mainForm, "Export");
            return caption;
        }

        [Fact]
        public void SeparateDelimitedWritesTheNumbersAndTheSourcesFiles()
        {
            AppState.IsRegistered = true;
            string path = Path.Combine(this.folder, "numbers.s281");
            Assert.Equal("s458", this.Export("Separate", "Delimited", path));
            Assert.Equal("555-0101s262555-0202s262", File.ReadAllText(path));
            // The sources file sits beside the numbers file, with its name derived from it. It
            // holds one page address per number.
            Assert.Equal(Page + "\n" + Page + "\n", File.ReadAllText(Path.Combine(this.folder, "numberss462.s281")));
        }

        [Fact]
        public void UnregisteredCopyIsOfferedRegistrationThatIsRefusedAndWritesNothing()
        {
            bool refused = false;
            Ui.AnswerMessage("s453", "Yes");
            Ui.Answer(form => form.Text == "Register" && form.GetType() == typeof(Form), form =>
            {
                Ui.Find<TextBox>(form, box => true).Text = "any key";
                Ui.Click(form, "OK");
            });
            Ui.Answer(form => form.Text == "Register" && form.GetType().Name == "MessageBoxForm", form => { refused = true; Ui.Click(form, "OK"); });
            // No export message is shown, so the caption stays null.
            Assert.Null(this.Export("Single", "Line", Path.Combine(this.folder, "numbers.s455")));
            Assert.True(refused);
            Assert.False(AppState.IsRegistered);
            // Refusing registration leaves the folder empty.
            Assert.Empty(Directory.GetFileSystemEntries(this.folder));
        }

        [Fact]
        public void PathThatCannotBeWrittenShowsTheFailureAndClosesTheDialog()
        {
            AppState.IsRegistered = true;
            // A path under /proc cannot be written, so the failure caption is shown.
            Assert.Equal("s460", this.Export("Combined", "Column", "/proc/numbers.s281"));
            Assert.True(this.closedItself);
            Assert.False(File.Exists("/proc/numbers.s281"));
        }
    }
}
