/*
 * Supplies a system-style tool strip renderer that draws everything except the strip's border.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevComponents.DotNetBar.SuperGrid;
using GalneVan.Widgets.SysMessagingItems;
using PelneFen.Scripts.Configuration;
using PelneFen.SysDataGridView;
using Logger;
using PelneFen.ReadConfig;
using SysMVPCommon.Interfaces;
using MessagingHelper;
using PelneFen.Scripts.Communications;
using ChilkatDotNet2;
using GalneVan.Scripts.Extensions;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    public class MySR : ToolStripSystemRenderer
    {
        public MySR() { }
        /// <summary>
        /// Leaving this override empty skips the base border drawing, so any ToolStrip given this
        /// renderer shows no outline while keeping system-style backgrounds and items.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) { }
    }
}
