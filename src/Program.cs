/*
 * Starts the application. With any command-line argument it checks the license and shows MainForm
 * at once. Without arguments it allows one instance through a named mutex, shows a splash screen
 * during the license check, then shows MainForm. Application.Run is called without a form, so the
 * message loop does not end when MainForm closes.
 */
namespace AboutBox {
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using App.Text;

    internal static class Program {

        [STAThread]
        private static void Main(string[] args) {
            // This path skips the mutex, the visual styles and the splash screen.
            if (args.Length != 0) {
                if (ActivationHelper.CheckLicense()) {
                    MainForm mainForm = new MainForm();
                    mainForm.Show();
                    Application.Run();
                }
            } else {
                bool createdNew = false;
                string appName = Assembly.GetExecutingAssembly().GetName().Name;
                // The mutex is named after the assembly; createdNew is false when another process
                // already owns it.
                Mutex mutex = new Mutex(true, appName, out createdNew);
                if (!createdNew) {
                    mutex.Close();
                    MessageBox.Show(StringDecoder.GetString448());
                } else {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    try {
                        SplashForm splash = new SplashForm();
                        splash.Show();
                        splash.Update();
                        if (ActivationHelper.CheckLicense()) {
                            // Keeps the splash screen up for 2000 ms before MainForm replaces it.
                            Thread.Sleep(2000);
                            splash.Close();
                            MainForm mainForm = new MainForm();
                            mainForm.Show();
                            Application.Run();
                        } else {
                            MessageBox.Show(StringDecoder.GetString449(), StringDecoder.GetString450(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    } catch(Exception ex) {
                        MessageBox.Show(ex.ToString(), StringDecoder.GetString451(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // Keeps the mutex reachable until Main returns, so the garbage collector
                    // cannot release it while the application runs.
                    GC.KeepAlive(mutex);
                }
            }
        }
    }
}
