namespace AboutBox {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless start-up window with the product name, shown by Program during the licence check.
    /// </summary>
    public class SplashForm : Form {

        private Label nameLabel;

        public SplashForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The label takes its text from the assembly's product name.
        /// </summary>
        private void InitializeComponent() {
            nameLabel = new Label();
            SuspendLayout();
            nameLabel.Dock = DockStyle.Fill;
            nameLabel.Font = new Font(FontFamily.GenericSansSerif, 20F);
            nameLabel.Name = "nameLabel";
            nameLabel.Text = Application.ProductName;
            nameLabel.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(360, 160);
            Controls.Add(nameLabel);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
