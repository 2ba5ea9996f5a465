/*
 * These helpers point five Preferences folder settings at subfolders of a unique temporary root,
 * have Preferences create them, and install a DejaVu font resolver for PDFsharp if none is set
 * yet. The previous values are captured by a field initializer, which runs before the constructor
 * body changes them. Dispose writes them back by index and deletes the root.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using DocuSign.BraroRia.Common;
using PdfSharp.Fonts;

namespace BraroRia.Tests
{
    /// <summary>
    /// Points the program's data folders (Preferences, i.e. the registry, as the Options dialog does) at a new
    /// temporary folder, creates them, and puts the previous folders back on Dispose. PDFsharp writes with DejaVu.
    /// </summary>
    public sealed class TempDataFolders : IDisposable
    {
        /// <summary>
        /// Every family and style maps to one face, and the same font file's bytes are returned for
        /// any face name.
        /// </summary>
        private class DejaVuFonts : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) { return new FontResolverInfo("DejaVuSans"); }
            public byte[] GetFont(string faceName) { return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"); }
        }

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets its own root.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "BraroRia" + Guid.NewGuid().ToString("N"));
        private readonly string[] oldFolders = { Preferences.EnvelopesFolder, Preferences.TemplatesFolder, Preferences.ContactsFolder, Preferences.CustomTabsFolder, Preferences.DeletedItemsFolder };

        public TempDataFolders()
        {
            Preferences.EnvelopesFolder = Path.Combine(Root, "Envelopes");
            Preferences.TemplatesFolder = Path.Combine(Root, "Templates");
            Preferences.ContactsFolder = Path.Combine(Root, "Contacts");
            Preferences.CustomTabsFolder = Path.Combine(Root, "Form Field Library");
            Preferences.DeletedItemsFolder = Path.Combine(Root, "Deleted Items");
            StringCollection problems;
            Preferences.VerifyEverythingCreated(out problems);
            // GlobalFontSettings is static, so the resolver is set once per process and any
            // resolver already in place is kept.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFonts();
        }

        public void Dispose()
        {
            // The indices must match the order of the oldFolders initializer.
            Preferences.EnvelopesFolder = oldFolders[0];
            Preferences.TemplatesFolder = oldFolders[1];
            Preferences.ContactsFolder = oldFolders[2];
            Preferences.CustomTabsFolder = oldFolders[3];
            Preferences.DeletedItemsFolder = oldFolders[4];
            // An IOException, such as a file still held open, leaves the root in place rather than
            // failing the test.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
