/*
 * Declares a two-value page-style enum: Flat or Default.
 */
using System.Windows.Forms;
using GalneVan.Tools.SysCheckBox;
using ExportModule.Classes;

namespace ExportModule.UserControls
{
    public enum TabPageStyle { Flat, Default }
}
