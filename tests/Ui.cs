[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AboutBox.Tests
{
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Each test starts on a clean application key, unregistered, at the default limit.
    /// </summary>
    public abstract class CleanState
    {
        protected CleanState()
        {
            // Passing false means a missing key throws nothing.
            Registry.CurrentUser.DeleteSubKeyTree("s264", false);
            AppState.IsRegistered = false;
            // The limit is static, and a test may change it, as the settings test does by setting
            // 5.
            RegistryStore.MaxCheckedItems = 3;
        }
    }

    internal static class Ui
    {
        /// <summary>
        /// Answers the first open form that matches, from a timer, so modal dialogs can be driven
        /// from the test; answers run in the order their forms open.
        /// </summary>
        internal static void Answer(Func<Form, bool> matches, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, including inside a modal dialog's own
            // loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The forms are copied first because an answer may open or close forms while they
                // are being enumerated.
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (matches(form))
                    {
                        // The timer is disposed before answering, so it cannot fire again while
                        // the answer blocks in a nested modal loop.
                        timer.Dispose();
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the message box with the given caption by the named button.
        /// </summary>
        internal static void AnswerMessage(string caption, string button)
        {
            Answer(form => form.GetType().Name == "MessageBoxForm" && form.Text == caption, form => Click(form, button));
        }

        internal static void Click(Control parent, string text)
        {
            // A missing button gives a NullReferenceException. PerformClick does nothing when the
            // button cannot be selected.
            Find<Button>(parent, button => button.Text == text).PerformClick();
        }

        internal static T Find<T>(Control parent, Func<T, bool> matches) where T : Control
        {
            // The search is depth-first and returns the first match in control order.
            foreach (Control control in parent.Controls)
            {
                T found = control as T;
                if (found != null && matches(found))
                {
                    return found;
                }
                found = Find<T>(control, matches);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal static ListViewItem Unchecked(ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
            {
                if (!item.Checked)
                {
                    return item;
                }
            }
            return null;
        }

        internal static T Field<T>(object owner, string name)
        {
            // Only private instance fields are found; a wrong name fails with a
            // NullReferenceException.
            return (T) owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Shows the main window as Program does, without the message loop.
        /// </summary>
        internal static MainForm ShowMainForm()
        {
            MainForm mainForm = new MainForm();
            // Showing the form raises Load, so the registry setup runs without Application.Run.
            mainForm.Show();
            return mainForm;
        }
    }

    /// <summary>
    /// Serves the given pages by path on 127.0.0.1; any other path answers 404.
    /// </summary>
    internal sealed class PageServer : IDisposable
    {
        internal readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        private readonly HttpListener listener = new HttpListener();

        internal PageServer(int port)
        {
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext throws once the listener is closed, and the empty catch then ends
                    // the thread quietly.
                    HttpListenerContext context = this.listener.GetContext();
                    string page;
                    // On a missing path TryGetValue leaves page null, which answers 404.
                    this.Pages.TryGetValue(context.Request.Url.AbsolutePath, out page);
                    if (page == null)
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] body = Encoding.UTF8.GetBytes(page);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            this.listener.Close();
        }
    }
}
