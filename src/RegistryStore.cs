namespace AboutBox
{
    using App.Text;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal class RegistryStore
    {
        /// <summary>
        /// Every list is static and shared process-wide. LoadLists and SaveLists overwrite the
        /// contents in place, so the List instances stay the same.
        /// </summary>
        internal static List<string> SeenNames = new List<string>();
        internal static List<string> OwnedNames = new List<string>();
        internal static List<string> AddedNames = new List<string>();
        internal static List<string> ExcludedNames = new List<string>();
        internal static List<string> PendingNames = new List<string>();
        internal static List<string> FaxTags = new List<string>();
        internal static List<string> PhoneTags = new List<string>();
        internal static List<string> BlockedNames = new List<string>();
        internal static List<string> TrustedNames = new List<string>();
        internal static Dictionary<string, TagPair> EntriesByName;
        internal static bool IsEnabled = false;
        internal static int MaxCheckedItems = 3;

        /// <summary>
        /// Fills the list view from the subkey names under one registry path. If a marker subkey is
        /// missing, three default entries are seeded first. Any exception is swallowed, which can
        /// leave the view cleared or only partly filled.
        /// </summary>
        internal static void PopulateListView(ref ListView listView)
        {
            RegistryKey key = Registry.CurrentUser;
            try
            {
                listView.Items.Clear();
                // The key is opened writable because the default entries may have to be created
                // under it.
                key = key.OpenSubKey(StringDecoder.GetString264(), true);
                // Defaults are written only when this subkey is missing, so existing user entries
                // are never overwritten. If it exists, the key still points at the parent opened
                // above and is closed after the block.
                RegistryKey marker = key.OpenSubKey(StringDecoder.GetString265(), true);
                if (marker == null)
                {
                    // CreateSubKey returns the new child, so the next call nests the second subkey
                    // inside the first. The six values then land on that inner key. Each parent is
                    // closed once its child is open.
                    RegistryKey parent = key.CreateSubKey(StringDecoder.GetString265());
                    key.Close();
                    key = parent.CreateSubKey(StringDecoder.GetString636());
                    parent.Close();
                    key.SetValue(StringDecoder.GetString226(), StringDecoder.GetString637());
                    key.SetValue(StringDecoder.GetString227(), StringDecoder.GetString638());
                    key.SetValue(StringDecoder.GetString228(), StringDecoder.GetString639());
                    key.SetValue(StringDecoder.GetString229(), StringDecoder.GetString640());
                    key.SetValue(StringDecoder.GetString230(), StringDecoder.GetString641());
                    key.SetValue(StringDecoder.GetString231(), StringDecoder.GetString642());
                    key.Close();
                    // Each default entry is written through a fresh open from CurrentUser, because
                    // the previous handle was closed. All entries are sibling subkeys under the
                    // same path and share the same six value names.
                    parent = Registry.CurrentUser.OpenSubKey(StringDecoder.GetString643(), true);
                    key = parent.CreateSubKey(StringDecoder.GetString644());
                    parent.Close();
                    key.SetValue(StringDecoder.GetString226(), StringDecoder.GetString645());
                    key.SetValue(StringDecoder.GetString227(), StringDecoder.GetString646());
                    key.SetValue(StringDecoder.GetString228(), StringDecoder.GetString647());
                    key.SetValue(StringDecoder.GetString229(), StringDecoder.GetString648());
                    key.SetValue(StringDecoder.GetString230(), StringDecoder.GetString649());
                    key.SetValue(StringDecoder.GetString231(), StringDecoder.GetString650());
                    key.Close();
                    parent = Registry.CurrentUser.OpenSubKey(StringDecoder.GetString643(), true);
                    key = parent.CreateSubKey(StringDecoder.GetString651());
                    parent.Close();
                    key.SetValue(StringDecoder.GetString226(), StringDecoder.GetString652());
                    key.SetValue(StringDecoder.GetString227(), StringDecoder.GetString653());
                    key.SetValue(StringDecoder.GetString228(), StringDecoder.GetString654());
                    key.SetValue(StringDecoder.GetString229(), StringDecoder.GetString655());
                    key.SetValue(StringDecoder.GetString230(), StringDecoder.GetString656());
                    key.SetValue(StringDecoder.GetString231(), StringDecoder.GetString657());
                }
                else
                {
                    marker.Close();
                }
                // This reaches the same handle whether or not the seeding branch ran. The finally
                // block may close it a second time, which RegistryKey allows.
                key.Close();
                key = Registry.CurrentUser.OpenSubKey(StringDecoder.GetString643());
                string[] subKeyNames = key.GetSubKeyNames();
                key.Close();
                // This counts only items actually added. Names already in the view are skipped by
                // ContainsKey and do not use up a checked slot.
                int checkedCount = 0;
                foreach (string name in subKeyNames)
                {
                    if (!listView.Items.ContainsKey(name))
                    {
                        // The subkey name is used as the item key so ContainsKey can spot repeats.
                        // The visible text adds a fixed suffix.
                        listView.Items.Add(name, name + StringDecoder.GetString658(), 0);
                        checkedCount++;
                        // Only the first three added entries start checked. For example, with five
                        // subkeys the first three are checked and the last two are not.
                        if (checkedCount < 4)
                        {
                            listView.Items[listView.Items.Count - 1].Checked = true;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Reloads five lists from subkeys of the application key. A list is cleared and refilled
        /// only when its subkey opens. If a subkey is missing, that list keeps its previous
        /// contents. If the root key cannot be opened, nothing changes.
        /// </summary>
        internal static void LoadLists()
        {
            RegistryKey key;
            RegistryKey root = RegistryAccess.OpenAppKey();
            if (root != null)
            {
                // This is the same separator set SaveLists uses, so text written by SaveValues
                // splits back into the same items.
                string[] separators = new string[] { StringDecoder.GetString259(), StringDecoder.GetString260(), StringDecoder.GetString261(), StringDecoder.GetString262(), StringDecoder.GetString78(), StringDecoder.GetString77() };
                key = root.OpenSubKey(StringDecoder.GetString659());
                if (key != null)
                {
                    // A missing value falls back to the default string. RemoveEmptyEntries drops
                    // the gaps left by adjacent or trailing separators. Repeated names are kept as
                    // stored, since no dedup happens on load.
                    string[] values = key.GetValue(StringDecoder.GetString217(), StringDecoder.GetString2()).ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    OwnedNames.Clear();
                    foreach (string value in values)
                    {
                        OwnedNames.Add(value);
                    }
                    key.Close();
                }
                key = root.OpenSubKey(StringDecoder.GetString660());
                if (key != null)
                {
                    string[] values = key.GetValue(StringDecoder.GetString217(), StringDecoder.GetString2()).ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    SeenNames.Clear();
                    foreach (string value in values)
                    {
                        SeenNames.Add(value);
                    }
                    key.Close();
                }
                key = root.OpenSubKey(StringDecoder.GetString661());
                if (key != null)
                {
                    string[] values = key.GetValue(StringDecoder.GetString217(), StringDecoder.GetString2()).ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    AddedNames.Clear();
                    foreach (string value in values)
                    {
                        AddedNames.Add(value);
                    }
                    key.Close();
                }
                key = root.OpenSubKey(StringDecoder.GetString662());
                if (key != null)
                {
                    string[] values = key.GetValue(StringDecoder.GetString217(), StringDecoder.GetString2()).ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    ExcludedNames.Clear();
                    foreach (string value in values)
                    {
                        ExcludedNames.Add(value);
                    }
                    key.Close();
                }
                key = root.OpenSubKey(StringDecoder.GetString257());
                if (key != null)
                {
                    string[] values = key.GetValue(StringDecoder.GetString217(), StringDecoder.GetString2()).ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    PendingNames.Clear();
                    foreach (string value in values)
                    {
                        PendingNames.Add(value);
                    }
                    key.Close();
                }
                root.Close();
            }
        }

        /// <summary>
        /// Rebuilds four lists from free text and writes them back. All four lists are cleared
        /// before any parsing. A null argument therefore throws after the clear and leaves the
        /// lists empty with nothing saved.
        /// </summary>
        internal static void SaveLists(string seenText, string addedText, string ownedText, string excludedText)
        {
            string[] separators = new string[] { StringDecoder.GetString259(), StringDecoder.GetString260(), StringDecoder.GetString261(), StringDecoder.GetString262(), StringDecoder.GetString78(), StringDecoder.GetString77() };
            OwnedNames.Clear();
            SeenNames.Clear();
            AddedNames.Clear();
            ExcludedNames.Clear();
            // Each list is deduplicated in first-seen order. Every kept item is followed by a
            // separator. For example, input items a, b, a produce "a" + sep + "b" + sep, and the
            // list holds a and b.
            string[] seenItems = seenText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            seenText = StringDecoder.GetString2();
            foreach (string item in seenItems)
            {
                if (!SeenNames.Contains(item))
                {
                    // The trailing separator is one of the split separators, so reloading ignores
                    // the final empty piece.
                    seenText = seenText + item + StringDecoder.GetString78();
                    SeenNames.Add(item);
                }
            }
            string[] ownedItems = ownedText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            ownedText = StringDecoder.GetString2();
            foreach (string item in ownedItems)
            {
                if (!OwnedNames.Contains(item))
                {
                    ownedText = ownedText + item + StringDecoder.GetString78();
                    OwnedNames.Add(item);
                }
            }
            string[] addedItems = addedText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            addedText = StringDecoder.GetString2();
            foreach (string item in addedItems)
            {
                if (!AddedNames.Contains(item))
                {
                    addedText = addedText + item + StringDecoder.GetString78();
                    AddedNames.Add(item);
                }
            }
            string[] excludedItems = excludedText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            excludedText = StringDecoder.GetString2();
            foreach (string item in excludedItems)
            {
                if (!ExcludedNames.Contains(item))
                {
                    excludedText = excludedText + item + StringDecoder.GetString78();
                    ExcludedNames.Add(item);
                }
            }
            // The argument order matches SaveValues (seen, added, owned, excluded), not the order
            // in which the texts were rebuilt here.
            SaveValues(seenText, addedText, ownedText, excludedText);
        }

        /// <summary>
        /// Creates any missing list subkey with its default value. Existing subkeys and values are
        /// left untouched. Each key has its own try, so a failure on one does not stop the rest.
        /// </summary>
        internal static void EnsureKeys()
        {
            RegistryKey root = RegistryAccess.OpenAppKey();
            RegistryKey key = null;
            if (root != null)
            {
                try
                {
                    try
                    {
                        // If the open fails, the catch skips the rest of the block and this key is
                        // not created.
                        key = root.OpenSubKey(StringDecoder.GetString660(), true);
                        if (key == null)
                        {
                            key = root.CreateSubKey(StringDecoder.GetString660());
                            key.SetValue(StringDecoder.GetString217(), StringDecoder.GetString663());
                        }
                        key.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        key = root.OpenSubKey(StringDecoder.GetString659(), true);
                        if (key == null)
                        {
                            key = root.CreateSubKey(StringDecoder.GetString659());
                            key.SetValue(StringDecoder.GetString217(), StringDecoder.GetString664());
                        }
                        key.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        key = root.OpenSubKey(StringDecoder.GetString661(), true);
                        if (key == null)
                        {
                            key = root.CreateSubKey(StringDecoder.GetString661());
                            key.SetValue(StringDecoder.GetString217(), StringDecoder.GetString2());
                        }
                        key.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        key = root.OpenSubKey(StringDecoder.GetString662(), true);
                        if (key == null)
                        {
                            key = root.CreateSubKey(StringDecoder.GetString662());
                            key.SetValue(StringDecoder.GetString217(), StringDecoder.GetString2());
                        }
                        key.Close();
                    }
                    catch
                    {
                    }
                    try
                    {
                        key = root.OpenSubKey(StringDecoder.GetString257(), true);
                        if (key == null)
                        {
                            key = root.CreateSubKey(StringDecoder.GetString257());
                            key.SetValue(StringDecoder.GetString217(), StringDecoder.GetString665());
                        }
                    }
                    finally
                    {
                        // The last key is handled in a try/finally rather than a catch. An
                        // exception here therefore propagates to the caller after both handles are
                        // closed.
                        key.Close();
                        root.Close();
                    }
                }
                finally
                {
                    if (root != null)
                    {
                        // Root may already be closed by the inner finally, and closing it again
                        // has no effect.
                        root.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes each text to its own subkey, creating the subkey when absent. Every write has its
        /// own catch, so one failed key does not prevent the others and the caller is not told.
        /// </summary>
        internal static void SaveValues(string seenText, string addedText, string ownedText, string excludedText)
        {
            RegistryKey key;
            RegistryKey root = RegistryAccess.OpenAppKey();
            if (root != null)
            {
                try
                {
                    key = root.OpenSubKey(StringDecoder.GetString660(), true);
                    if (key == null)
                    {
                        key = root.CreateSubKey(StringDecoder.GetString660());
                    }
                    key.SetValue(StringDecoder.GetString217(), seenText);
                    key.Close();
                }
                catch
                {
                }
                try
                {
                    key = root.OpenSubKey(StringDecoder.GetString659(), true);
                    if (key == null)
                    {
                        key = root.CreateSubKey(StringDecoder.GetString659());
                    }
                    key.SetValue(StringDecoder.GetString217(), ownedText);
                    key.Close();
                }
                catch
                {
                }
                try
                {
                    key = root.OpenSubKey(StringDecoder.GetString661(), true);
                    if (key == null)
                    {
                        key = root.CreateSubKey(StringDecoder.GetString661());
                    }
                    key.SetValue(StringDecoder.GetString217(), addedText);
                    key.Close();
                }
                catch
                {
                }
                try
                {
                    key = root.OpenSubKey(StringDecoder.GetString662(), true);
                    if (key == null)
                    {
                        key = root.CreateSubKey(StringDecoder.GetString662());
                    }
                    key.SetValue(StringDecoder.GetString217(), excludedText);
                    key.Close();
                }
                catch
                {
                }
                root.Close();
            }
        }
    }
}
