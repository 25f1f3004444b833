namespace AboutBox.Tests
{
    using App.Text;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using Xunit;

    public class MainFormTests : CleanState
    {
        [Fact]
        public void SourcesAreSeededCheckedAndCheckingIsRefusedAtTheLimit()
        {
            MainForm mainForm = Ui.ShowMainForm();
            ListView sources = Ui.Field<ListView>(mainForm, "sourcesListView");
            // A clean key seeds three sources, all checked, which is exactly the default limit of
            // 3.
            Assert.Equal(3, sources.Items.Count);
            Assert.Equal(3, sources.CheckedItems.Count);
            mainForm.Dispose();
            // A fourth source gives four entries with three checked, so checking the fourth goes
            // over the limit.
            Registry.CurrentUser.CreateSubKey(@"s264\s265\fourth").Close();
            mainForm = Ui.ShowMainForm();
            sources = Ui.Field<ListView>(mainForm, "sourcesListView");
            Assert.Equal(4, sources.Items.Count);
            ListViewItem fourth = Ui.Unchecked(sources);
            fourth.Checked = true;
            Assert.False(fourth.Checked);
            // Once one is unchecked, the fourth fits under the limit.
            sources.CheckedItems[0].Checked = false;
            fourth.Checked = true;
            Assert.True(fourth.Checked);
            mainForm.Dispose();
        }

        [Fact]
        public void FindListsEachNumberAfterTheTagsOnceWithThePageAddress()
        {
            AppSettings.SyncValue("Tel", StringDecoder.GetString198());
            AppSettings.SyncValue("Fax", StringDecoder.GetString197());
            MainForm mainForm = Ui.ShowMainForm();
            ListView results = Ui.Field<ListView>(mainForm, "resultsListView");
            TextBox address = Ui.Field<TextBox>(mainForm, "addressTextBox");
            using (PageServer server = new PageServer(8766))
            {
                // The repeated Tel number is listed once, and the trailing period is dropped.
                // "Fax" matches with no colon after it.
                server.Pages["/page"] = "s667 <p>Tel: +1 (555) 123-4567.</p> <p>Fax 555.765.4321</p> <p>Tel +1 (555) 123-4567</p>";
                address.Text = "http://127.0.0.1:8766/page";
                Ui.Click(mainForm, "Find");
            }
            Assert.Equal(2, results.Items.Count);
            Assert.Equal(new[] { "Tel", "+1 (555) 123-4567", "http://127.0.0.1:8766/page" }, Texts(results.Items[0]));
            Assert.Equal(new[] { "Fax", "555.765.4321", "http://127.0.0.1:8766/page" }, Texts(results.Items[1]));
            bool told = false;
            Ui.Answer(form => form.GetType().Name == "MessageBoxForm", form => { told = true; Ui.Click(form, "OK"); });
            // The server is gone now, so the fetch fails, a message is shown and the list is
            // unchanged.
            Ui.Click(mainForm, "Find");
            Assert.True(told);
            Assert.Equal(2, results.Items.Count);
            mainForm.Dispose();
        }

        private static string[] Texts(ListViewItem item)
        {
            return new[] { item.Text, item.SubItems[1].Text, item.SubItems[2].Text };
        }
    }
}
