namespace AboutBox
{
    using App.Text;
    using Microsoft.Win32;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Windows.Forms;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        private static AppSettings defaultInstance = ((AppSettings) SettingsBase.Synchronized(new AppSettings()));

        public static AppSettings Instance()
        {
            return defaultInstance;
        }

        /// <summary>
        /// Stored as a value under the application key, false until it is first set.
        /// </summary>
        internal static bool OptionEnabled
        {
            get
            {
                return ReadValue("OptionEnabled") == bool.TrueString;
            }
            set
            {
                SyncValue(value.ToString(), "OptionEnabled");
            }
        }

        /// <summary>
        /// Shows the text stored under key, or the empty string when none is stored.
        /// </summary>
        internal static void SyncValue(ref TextBox box, string key)
        {
            box.Text = ReadValue(key);
        }

        /// <summary>
        /// Stores text as a string value named key under the application key, so it lasts across
        /// restarts. Nothing is stored when the key can't be opened.
        /// </summary>
        internal static void SyncValue(string text, string key)
        {
            RegistryKey root = RegistryAccess.OpenAppKey();
            if (root != null)
            {
                root.SetValue(key, text);
                root.Close();
            }
        }

        /// <summary>
        /// Refills list from the text stored under key, split as RegistryStore splits its lists,
        /// with repeats kept once in first-seen order, and stores the rebuilt text back with each
        /// item followed by the separator SaveLists writes.
        /// </summary>
        internal static void SyncValue(List<string> list, string key)
        {
            string[] separators = new string[] { StringDecoder.GetString259(), StringDecoder.GetString260(), StringDecoder.GetString261(), StringDecoder.GetString262(), StringDecoder.GetString78(), StringDecoder.GetString77() };
            string text = StringDecoder.GetString2();
            list.Clear();
            foreach (string item in ReadValue(key).Split(separators, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!list.Contains(item))
                {
                    text = text + item + StringDecoder.GetString78();
                    list.Add(item);
                }
            }
            SyncValue(text, key);
        }

        /// <summary>
        /// Stores the text between the first and second markers of a tag file under the key of the
        /// first tag box, and the text between the second and third under the key of the second.
        /// </summary>
        internal static void ImportList(string content)
        {
            int first = content.IndexOf(StringDecoder.GetString480()) + StringDecoder.GetString480().Length;
            int second = content.IndexOf(StringDecoder.GetString481());
            int third = content.IndexOf(StringDecoder.GetString482());
            SyncValue(content.Substring(first, second - first), StringDecoder.GetString198());
            second += StringDecoder.GetString481().Length;
            SyncValue(content.Substring(second, third - second), StringDecoder.GetString197());
        }

        private static string ReadValue(string key)
        {
            RegistryKey root = RegistryAccess.OpenAppKey();
            if (root == null)
            {
                return StringDecoder.GetString2();
            }
            string text = root.GetValue(key, StringDecoder.GetString2()).ToString();
            root.Close();
            return text;
        }
    }
}
