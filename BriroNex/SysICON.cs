using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Values match the Win32 SHGFI flags passed to SHGetFileInfo and are combined with bitwise OR,
    /// for example Icon | SmallIcon = 0x101.
    /// </summary>
    [Flags]
    public enum SHGFI
    {
        Icon = 0x000000100,          // get icon
        DisplayName = 0x000000200,       // get display name
        TypeName = 0x000000400,          // get type name
        Attributes = 0x000000800,        // get attributes
        IconLocation = 0x000001000,      // get icon location
        ExeType = 0x000002000,           // return exe type
        SysIconIndex = 0x000004000,      // get system icon index
        LinkOverlay = 0x000008000,       // put a link overlay on icon
        Selected = 0x000010000,          // show icon in selected state
        Attr_Specified = 0x000020000,    // get only specified attributes
        /// <summary>
        /// This is zero, so it applies whenever SmallIcon is absent. HasFlag(LargeIcon) is always
        /// true and cannot detect it.
        /// </summary>
        LargeIcon = 0x000000000,         // get large icon
        SmallIcon = 0x000000001,         // get small icon
        OpenIcon = 0x000000002,          // get open icon
        ShellIconSize = 0x000000004,     // get shell size icon
        PIDL = 0x000000008,              // pszPath is a pidl
        UseFileAttributes = 0x000000010, // use passed dwFileAttribute
        AddOverlays = 0x000000020,       // apply the appropriate overlays
        OverlayIndex = 0x000000040,      // Get the index of the overlay 
    }
}
