/*
 * Gives typed access to the module's embedded images. A ResourceManager is created on first use
 * for the "ExportModule.Properties.Resources" resources of this assembly and is then reused. Each
 * image property looks its name up again on every read, passing Culture, and casts the result to
 * Bitmap.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ExportModule.Properties
{
    /// <summary>The module's images (Properties/Resources.resx), as the resource designer would generate them.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that the same instance is returned for
        /// every lookup.
        /// </summary>
        private static ResourceManager s_objManager;

        /// <summary>
        /// GetObject returns null for a name that is not in the resources, so the image property
        /// reading it also returns null. An entry that is not an image makes the Bitmap cast throw
        /// InvalidCastException.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource's full name. If it does not, the
                // first GetObject call throws MissingManifestResourceException.
                if (s_objManager == null)
                    s_objManager = new ResourceManager("ExportModule.Properties.Resources", typeof(Resources).Assembly);
                return s_objManager;
            }
        }

        /// <summary>
        /// While this is null, lookups use the current UI culture. When it is set, every image is
        /// looked up in that culture's resources first and falls back to the neutral ones.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>Placeholder image folder16.</summary>
        internal static Bitmap folder16 { get { return (Bitmap)ResourceManager.GetObject("folder16", Culture); } }

        /// <summary>Placeholder image Inbox.</summary>
        internal static Bitmap Inbox { get { return (Bitmap)ResourceManager.GetObject("Inbox", Culture); } }

        /// <summary>Placeholder image Mailbox.</summary>
        internal static Bitmap Mailbox { get { return (Bitmap)ResourceManager.GetObject("Mailbox", Culture); } }

        /// <summary>Placeholder image notes16.</summary>
        internal static Bitmap notes16 { get { return (Bitmap)ResourceManager.GetObject("notes16", Culture); } }

        /// <summary>Placeholder image Search.</summary>
        internal static Bitmap Search { get { return (Bitmap)ResourceManager.GetObject("Search", Culture); } }

        /// <summary>Placeholder image SentItems.</summary>
        internal static Bitmap SentItems { get { return (Bitmap)ResourceManager.GetObject("SentItems", Culture); } }

        /// <summary>Placeholder image tasks16.</summary>
        internal static Bitmap tasks16 { get { return (Bitmap)ResourceManager.GetObject("tasks16", Culture); } }

        /// <summary>Placeholder image Root_Folder.</summary>
        internal static Bitmap Root_Folder { get { return (Bitmap)ResourceManager.GetObject("Root_Folder", Culture); } }

        /// <summary>Placeholder image journal16.</summary>
        internal static Bitmap journal16 { get { return (Bitmap)ResourceManager.GetObject("journal16", Culture); } }

        /// <summary>Placeholder image Drafts.</summary>
        internal static Bitmap Drafts { get { return (Bitmap)ResourceManager.GetObject("Drafts", Culture); } }

        /// <summary>Placeholder image DeletedItems.</summary>
        internal static Bitmap DeletedItems { get { return (Bitmap)ResourceManager.GetObject("DeletedItems", Culture); } }

        /// <summary>Placeholder image Loading.</summary>
        internal static Bitmap Loading { get { return (Bitmap)ResourceManager.GetObject("Loading", Culture); } }

        /// <summary>Placeholder image valid.</summary>
        internal static Bitmap valid { get { return (Bitmap)ResourceManager.GetObject("valid", Culture); } }

        /// <summary>Placeholder image Invalid.</summary>
        internal static Bitmap Invalid { get { return (Bitmap)ResourceManager.GetObject("Invalid", Culture); } }

        /// <summary>Placeholder image Unknown.</summary>
        internal static Bitmap Unknown { get { return (Bitmap)ResourceManager.GetObject("Unknown", Culture); } }

        /// <summary>Placeholder image loading1.</summary>
        internal static Bitmap loading1 { get { return (Bitmap)ResourceManager.GetObject("loading1", Culture); } }
    }
}
