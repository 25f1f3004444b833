/*
 * Declares small shared types and constants: a key/value pair, two enums whose members are 0 and
 * 1, and a static class holding a tag list and setting key names.
 */
namespace AboutBox
{
    internal struct TagPair
    {
        internal string Key;
        internal string Value;
    }

    internal enum ToggleState
    {
        Disabled = 0,
        Enabled = 1
    }

    internal enum UpdateMode
    {
        Off = 0,
        On = 1
    }

    internal static class TagSettings
    {
        /// <summary>
        /// Entries are separated by \n. PhoneTagsUpdater: and FaxTagsUpdater: head the two
        /// sections, End: closes the text, and a few entries are empty lines.
        /// </summary>
        internal const string TagDictionary = "PhoneTagsUpdater:\nTelephone\nPhone\nTel\ntoll free\ntoll-free\nToll Free\nToll-Free\nMobile\n\nVoice\nDirect\nPh\nCall\nSupport\nContact no\nt:\ncontact\nf:\nm:\ncell\ntelefax\nfono\nfono:\nHelpline:\n\nFaxTagsUpdater:\nFax\nFacsimile\nFx\nEnd:";
        internal const string PhoneTags = "phoneTags";
        internal const string FaxTags = "faxTags";
        internal const string BlockURLs = "blockURLs";
        internal const string MustURLs = "mustURLs";
        internal const string Extensions = "extensions";
    }
}
