/*
 * Reads layout and visibility settings from the loaded XML document m_xmlDoc and applies them to
 * the export options dialog, and handles the grid of export types that acts as one radio-button
 * group. The XML readers all reuse the shared field f_nodeList, so each call replaces the node
 * list left by the one before. A click on a grid row clears the other rows' "Export AS" cells and
 * records the chosen row. For row 2 it may ask about a running OUTLOOK process, and then it calls
 * SetExportViewAccordingToSelectedExportType. That method sets ExpAs and shared
 * Settings.GeneralSettings values, then refreshes per-type checkbox visibility from the XML.
 * Exceptions are caught inside each method and are never thrown to the caller.
 */
using ExportModule.Classes;
using static ExportModule.Classes.Commons;
using ExportModule.UserControls;
using GalneVan.Tools;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ExportModule
{
    public partial class ExportOptionView : Form
    {
        #region SetView

        #region Set UIVisibility
        /// <summary>
        /// Applies the export-option visibility element: its children are read by position, so
        /// child 0 drives the Outlook checkbox, 1 the skip-system-folders checkbox, 2 the
        /// folder-hierarchy checkbox, 4 the single-PDF checkbox and 5 the remove-empty-folders
        /// checkbox, while child 3 is not read. Each value must parse with Boolean.Parse
        /// ("true"/"false" in any case); any other text, a missing child or a missing attribute
        /// throws, and the catch then leaves every later assignment undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUIVisibility()
        {
            try
            {
                f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_ExportOptionVisibility);
                if (f_nodeList != null)
                {
                    if (f_nodeList.Count > 0)
                    {
                        foreach (XmlNode nodeCollection in f_nodeList)
                        {
                            // The chained assignment stores the parsed flag both as the checkbox's
                            // Visible state and in m_UseOutlookVisibility, so the flag stays
                            // available after the XML pass; the next two lines do the same for
                            // their fields.
                            this.sysChkUseOutlook.Visible = m_UseOutlookVisibility = Boolean.Parse(nodeCollection.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                            this.sysChkSkipSystemFolders.Visible = m_SkipSystemFolderVisibility = Boolean.Parse(nodeCollection.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                            this.sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy = Boolean.Parse(nodeCollection.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                            // The link label next to the skip-system-folders checkbox is shown or
                            // hidden together with it.
                            lnkLblSystemFolders.Visible = this.sysChkSkipSystemFolders.Visible;
                            cb_singlepdf.Visible = Boolean.Parse(nodeCollection.ChildNodes[4].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                            this.sysCheckBoxRemoveEmptyFolders.Visible = Boolean.Parse(nodeCollection.ChildNodes[5].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                            lbldontExportEmptyFolderOption.Visible = this.sysCheckBoxRemoveEmptyFolders.Visible;
                            // With the hierarchy checkbox ticked, remove-empty-folders is forced
                            // off and its checkbox disabled; with it unticked the checkbox is
                            // enabled again, but the setting is still reset to false until the
                            // user ticks it.
                            if (sysChkBxMaintainFolderHirarchy.Checked)
                            {
                                Settings.GeneralSettings.m_bMaintainFolderHirarchy = true;
                                Settings.GeneralSettings.m_bRemoveEmptyFolders = false;
                                this.sysCheckBoxRemoveEmptyFolders.Enabled = false;
                            }
                            else
                            {
                                Settings.GeneralSettings.m_bMaintainFolderHirarchy = false;
                                Settings.GeneralSettings.m_bRemoveEmptyFolders = false;
                                this.sysCheckBoxRemoveEmptyFolders.Enabled = true;
                            }
                            // A visible hierarchy checkbox clears the skip-system-folders setting,
                            // whatever the hierarchy checkbox's checked state.
                            if (this.sysChkBxMaintainFolderHirarchy.Visible)
                                Settings.GeneralSettings.m_bSkipSystemFolder = false;
                            // Only the first matching element is applied; any further elements
                            // with the same tag are ignored.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message and stack trace go to the log as two separate entries, and the dialog
                // keeps whatever visibility was set before the failure.
                m_objLogFile.LogError("ExportOptionView", "SetUIVisibility", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "SetUIVisibility", ex.StackTrace);
            }
        }
        #endregion

        #region ReadHeaderPropertiesFromXml
        /// <summary>
        /// Styles the title panel from each header element: the background image, the icon, the
        /// layout mode, the font family and the text colour. A failure inside one element is logged
        /// and the loop moves on to the next, so with several elements the last successful one
        /// decides each property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadHeaderPropertiesFromXml()
        {
            Image imgFile;
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_Header);
            if (f_nodeList != null)
            {
                if (f_nodeList.Count > 0)
                {
                    foreach (XmlNode nodeCollection in f_nodeList)
                    {
                        try
                        {
                            // Image paths are resolved against the folder of the executing
                            // assembly: an assembly in <dir> with Background "img\head.png" loads
                            // <dir>\img\head.png, and GetFullPath normalises any "..\" parts.
                            // Image.FromFile keeps the file locked while the image is in use.
                            this.sysPnl_Title.BackgroundImage = imgFile = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + nodeCollection.Attributes["Background"].Value.ToString()));
                            // The icon is loaded the same way into the same local, so the
                            // following line reassigns the icon image it already holds.
                            this.sysTitleIcon.BackgroundImage = imgFile = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + nodeCollection.Attributes["Icon"].Value.ToString()));
                            this.sysTitleIcon.BackgroundImage = imgFile;
                            // The icon box is fixed at 15x15 pixels whatever the image size.
                            sysTitleIcon.Size = new Size(15, 15);
                            string ImageStyle = nodeCollection.Attributes["ImageStyle"].Value.ToString();
                            // ImageStyle is matched after lower-casing, so "Zoom" and "ZOOM" both
                            // give Zoom; an unknown value falls back to Stretch, the same as
                            // "stretch".
                            switch (ImageStyle.ToLower())
                            {
                                case "stretch":
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                    break;

                                case "center":
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.Center;
                                    break;

                                case "tile":
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.Tile;
                                    break;

                                case "zoom":
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.Zoom;
                                    break;

                                case "none":
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.None;
                                    break;

                                default:
                                    this.sysPnl_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                    break;
                            }

                            // The title text comes from the resource strings for
                            // Strings.AppLanguage, not from the XML element.
                            this.sysLblTitle.Text = ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSLBLTITLE", Strings.AppLanguage);
                            // Copies the "Product" app setting into Settings.Constant.m_Product,
                            // which the grid click handlers pass to their alert; a missing key
                            // throws at ToString and skips the font and colour steps below.
                            Settings.Constant.m_Product = System.Configuration.ConfigurationManager.AppSettings["Product"].ToString();
                            // Only the font family comes from the XML; the size is fixed at 9
                            // points and the style at bold.
                            this.sysLblTitle.Font = new Font(nodeCollection.Attributes["Font"].Value.ToString(), 9, FontStyle.Bold);
                            // ForeColor is looked up by colour name through Color.FromName, such
                            // as "White" or "Navy".
                            Color foreColor = Color.FromName(nodeCollection.Attributes["ForeColor"].Value.ToString());
                            this.sysLblTitle.ForeColor = foreColor;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError("ExportOptionView", "ReadHeaderPropertiesFromXml", ex.Message);
                            m_objLogFile.LogError("ExportOptionView", "ReadHeaderPropertiesFromXml", ex.StackTrace);
                        }
                    }
                }
            }
        }
        #endregion

        #region ReadFooterPropertiesFromXml
        /// <summary>
        /// Styles the bottom panel from each footer element, reading only its first child; an
        /// element without children is left alone, and the button fonts are set only when a child
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadFooterPropertiesFromXml()
        {
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_Footer);
            if (f_nodeList != null)
            {
                if (f_nodeList.Count > 0)
                {
                    foreach (XmlNode nodeCollection in f_nodeList)
                    {
                        try
                        {
                            if (nodeCollection.HasChildNodes)
                            {
                                // The same path rule as the header applies: the image file name is
                                // taken relative to the executing assembly's folder.
                                Image imgFile = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + nodeCollection.ChildNodes[0].Attributes["Background"].Value.ToString()));
                                this.sysPnl_Bottom.BackgroundImage = imgFile;
                                string ImageStyle = nodeCollection.ChildNodes[0].Attributes["ImageStyle"].Value.ToString();
                                // Same ImageStyle mapping as the header: case-insensitive, with
                                // Stretch for unknown values.
                                switch (ImageStyle.ToLower())
                                {
                                    case "stretch":
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                        break;

                                    case "center":
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Center;
                                        break;

                                    case "tile":
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Tile;
                                        break;

                                    case "zoom":
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Zoom;
                                        break;

                                    case "none":
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.None;
                                        break;

                                    default:
                                        this.sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                        break;
                                }
                                // Both footer buttons get a fixed 8.25-point bold Segoe UI font
                                // regardless of the XML.
                                this.sysBtnExport.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
                                this.sysBtnCancle.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogError("ExportOptionView", "ReadFooterPropertiesFromXml", ex.Message);
                            m_objLogFile.LogError("ExportOptionView", "ReadFooterPropertiesFromXml", ex.StackTrace);
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Event

        #region  Close button click event
        /// <summary>
        /// Handles the cancel button: it marks the export as cancelled, turns off the CSV flag,
        /// disposes the mailbox mapping control and empties the name-to-object dictionary, so a
        /// later run starts without stale mailboxes. For the DAT export type it also releases the
        /// COM objects and ends the running OUTLOOK processes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysBtnCancle_Click(object sender, EventArgs e)
        {
            string functionName = "sysBtnCancle_Click";
            ExportCanceled = true;
            Settings.GeneralSettings.m_strExchUseCSV = false;
            if (ctrlMailboxMapping != null)
            {
                // Setting the field to null after Dispose makes a second cancel skip this block,
                // so the control is never disposed twice here.
                ctrlMailboxMapping.Dispose();
                ctrlMailboxMapping = null;
            }
            if (Settings.GeneralSettings.m_dictMbName_O365Object.Count > 0)
                Settings.GeneralSettings.m_dictMbName_O365Object.Clear();
            if (ExpAs == Settings.ExportAs.DAT)
            {
                try
                {
                    if (ns != null)
                    {
                        // ns is released before oApp; each field is cleared after release so a
                        // later cancel does not release it again.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(ns);
                        ns = null;
                    }
                    if (oApp != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(oApp);
                        oApp = null;
                    }
                }
                catch (Exception ex)
                {
                    // A release failure is only logged; the process shutdown below still runs
                    // because it sits outside this try.
                    m_objLogFile.LogError("ExportOptionView", functionName, "Error while releasing OApp objects " + ex?.ToString());
                }
                // Every process named OUTLOOK is ended, not only one started by this form.
                Process[] oProcesses = Process.GetProcessesByName("OUTLOOK");
                foreach (Process oProcess in oProcesses)
                {
                    oProcess.Kill();
                }
            }
        }
        #endregion

        #region CellPainting event
        /// <summary>
        /// Draws the "EXPORT AS" column as radio buttons instead of the default cell content, so
        /// the grid looks like a single-choice list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysDataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the column header, so the header cell keeps its normal
                // painting.
                if (e.ColumnIndex == this.sysDataGridViewExportOptionHolder.Columns["EXPORT AS"].Index && e.RowIndex >= 0)
                {
                    e.PaintBackground(e.ClipBounds, true);

                    Rectangle rdbRectangle = new Rectangle();
                    rdbRectangle.Width = 14;
                    rdbRectangle.Height = 14;
                    // Centres a 14x14 glyph in the cell: a cell at X=10, Y=40 sized 100x22 gives X
                    // = 10 + (100 - 14) / 2 = 53 and Y = 40 + (22 - 14) / 2 = 44.
                    rdbRectangle.X = e.CellBounds.X + (e.CellBounds.Width - rdbRectangle.Width) / 2;
                    rdbRectangle.Y = e.CellBounds.Y + (e.CellBounds.Height - rdbRectangle.Height) / 2;
                    // A null or false value draws an empty radio button; any value that converts
                    // to true draws it checked.
                    if (e.Value == null || Convert.ToBoolean(e.Value) == false)
                        ControlPaint.DrawRadioButton(e.Graphics, rdbRectangle, ButtonState.Normal);
                    else
                        ControlPaint.DrawRadioButton(e.Graphics, rdbRectangle, ButtonState.Checked);

                    // The focus rectangle is painted over the glyph, and Handled stops the grid
                    // from painting the default content over the custom drawing.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Focus);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "sysDataGridViewExportOptionHolder_CellPainting", ex);
            }
        }
        #endregion

        #region Export as datagridview CellContentClick event
        /// <summary>
        /// Keeps one export type selected when cell content is clicked: every other row's "Export
        /// AS" cell is set to false and the clicked row is stored in
        /// m_IntSelectedExportOptionIndex. Then the layout for the chosen type is applied, with a
        /// confirmation step for row 2 while OUTLOOK runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysDataGridViewExportOptionHolder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            bool checkBoxSelectionStatus = false;
            string radioButtonColumnName = null;
            bool isExportTypeNameColumnCheckboxChecked = false;
            bool isOutlookRunning = false;

            try
            {
                // previousIndex is reset to 0 on every content click and updated only for rows
                // other than 2. So after clicking row 2 and answering No, the selection falls back
                // to row 0, not to the row chosen before.
                previousIndex = 0;
                cb_singlepdf.Visible = false;

                radioButtonColumnName = "Export AS";
                // Cell 0 of the clicked row decides the branch. When it is already true, only the
                // other rows are cleared; when it is not, the clicked row's radio cell is set to
                // true first.
                checkBoxSelectionStatus = Convert.ToBoolean(this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[0].Value);
                // A click on the header row gives RowIndex -1, so Rows[-1] throws and the catch
                // only logs it.
                if (checkBoxSelectionStatus)
                {
                    int rowSelected = e.RowIndex;
                    for (int row = 0; row <= this.sysDataGridViewExportOptionHolder.Rows.Count - 1; row++)
                        if (row != rowSelected)
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[row].Cells[radioButtonColumnName].Value = false;
                        }
                }
                else
                {
                    if (!isExportTypeNameColumnCheckboxChecked)
                        this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[radioButtonColumnName].Value = true;

                    int rowSelected = e.RowIndex;
                    for (int row = 0; row <= this.sysDataGridViewExportOptionHolder.Rows.Count - 1; row++)
                        if (row != rowSelected)
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[row].Cells[radioButtonColumnName].Value = false;
                        }
                }

                m_IntSelectedExportOptionIndex = e.RowIndex;
                if (e.RowIndex != 2)
                {
                    previousIndex = e.RowIndex;
                }
                // The loop body runs once per OUTLOOK process, so with two processes and row 2
                // clicked the question is asked twice and the layout is applied once per answer.
                Process[] oProcesses = Process.GetProcessesByName("OUTLOOK");
                foreach (Process oProcess in oProcesses)
                {
                    isOutlookRunning = true;
                    if (e.RowIndex == 2)
                    {
                        // For row 2 while OUTLOOK runs, Yes keeps row 2 and applies its layout. No
                        // moves the radio mark back to previousIndex and applies that row's layout
                        // instead.
                        DialogResult drPst = SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT, Choice.YESNO, IconType.QUESTION);
                        if (drPst == DialogResult.Yes)
                        {
                            SetExportViewAccordingToSelectedExportType(e.RowIndex);
                        }
                        else
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[previousIndex].Cells[radioButtonColumnName].Value = true;
                            this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[radioButtonColumnName].Value = false;
                            SetExportViewAccordingToSelectedExportType(previousIndex);
                        }
                    }
                    else
                    {
                        SetExportViewAccordingToSelectedExportType(e.RowIndex);

                    }
                }
                // With no OUTLOOK process running, the loop never runs, and the chosen row's
                // layout is applied exactly once here.
                if (!isOutlookRunning)
                {
                    SetExportViewAccordingToSelectedExportType(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "sysDataGridViewExportOptionHolder_CellContentClick", ex);
            }
        }
        #endregion

        #region Export as datagridview CellMouseClick event
        /// <summary>
        /// Does the same single-choice handling as the content click for any mouse click on a cell,
        /// and also hides lbl_wab. It does not reset previousIndex, so a No to the row-2 question
        /// returns to the last row other than 2 recorded by either handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysDataGridViewExportOptionHolder_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool checkBoxSelectionStatus = false;
            string radioButtonColumnName = null;
            lbl_wab.Visible = false;
            bool isExportTypeNameColumnCheckboxChecked = false;
            bool isOutlookRunning = false;
            try
            {

                cb_singlepdf.Visible = false;

                radioButtonColumnName = "Export AS";
                // As in the content handler, a header click (RowIndex -1) throws on Rows[-1] and
                // is only logged.
                checkBoxSelectionStatus = Convert.ToBoolean(this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[0].Value);
                if (checkBoxSelectionStatus)
                {
                    int rowSelected = e.RowIndex;
                    for (int row = 0; row <= this.sysDataGridViewExportOptionHolder.Rows.Count - 1; row++)
                        if (row != rowSelected)
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[row].Cells[radioButtonColumnName].Value = false;
                        }
                }
                else
                {
                    if (!isExportTypeNameColumnCheckboxChecked)
                        this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[radioButtonColumnName].Value = true;

                    int rowSelected = e.RowIndex;
                    for (int row = 0; row <= this.sysDataGridViewExportOptionHolder.Rows.Count - 1; row++)
                        if (row != rowSelected)
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[row].Cells[radioButtonColumnName].Value = false;
                        }
                }

                m_IntSelectedExportOptionIndex = e.RowIndex;
                if (e.RowIndex != 2)
                {
                    previousIndex = e.RowIndex;
                }
                // Each running OUTLOOK process repeats the prompt or the layout call, as in the
                // content handler.
                Process[] oProcesses = Process.GetProcessesByName("OUTLOOK");
                foreach (Process oProcess in oProcesses)
                {
                    isOutlookRunning = true;
                    if (e.RowIndex == 2)
                    {
                        DialogResult drPst = SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.OUTLOOK_IS_OPEN_DO_YOU_WANT_TO_CLOSE_IT, Choice.YESNO, IconType.QUESTION);
                        if (drPst == DialogResult.Yes)
                        {
                            SetExportViewAccordingToSelectedExportType(e.RowIndex);
                        }
                        else
                        {
                            this.sysDataGridViewExportOptionHolder.Rows[previousIndex].Cells[radioButtonColumnName].Value = true;
                            this.sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[radioButtonColumnName].Value = false;
                            SetExportViewAccordingToSelectedExportType(previousIndex);
                        }
                    }
                    else
                    {
                        SetExportViewAccordingToSelectedExportType(e.RowIndex);

                    }
                }
                if (!isOutlookRunning)
                {
                    SetExportViewAccordingToSelectedExportType(e.RowIndex);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "sysDataGridViewExportOptionHolder_CellMouseClick()", ex);
            }
        }
        #endregion
        #endregion

        #region Methods

        #region SetExportOptionViewAccordingtoSelectedExportType
        /// <summary>
        /// Turns the row's "Export Type Name" text into the dialog state: it stores the name in
        /// Settings.GeneralSettings.m_strSelectedExportType and shows the checkboxes that belong to
        /// it. Three names set ExpAs: "live exchange" and "office365" get the Exchange layout and
        /// "outlook cached contacts" becomes DAT. The settings for ExpAs are then loaded and the
        /// per-type buttons are refreshed from the XML. This method does not assign ExpAs for any
        /// other name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetExportViewAccordingToSelectedExportType(int p_intIndex)
        {
            try
            {
                string sysDataGridViewExportOptionHolderValue = Convert.ToString(this.sysDataGridViewExportOptionHolder.Rows[p_intIndex].Cells["Export Type Name"].Value);
                // Moves the grid's current cell to column 1 of the chosen row, so the focus
                // follows the selection.
                this.sysDataGridViewExportOptionHolder.CurrentCell = this.sysDataGridViewExportOptionHolder[1, p_intIndex];
                Settings.GeneralSettings.m_strSelectedExportType = sysDataGridViewExportOptionHolderValue;
                // The name comparisons here are exact and case-sensitive, so "pdf" would not show
                // the single-PDF checkbox.
                if (sysDataGridViewExportOptionHolderValue.Equals("PDF"))
                    cb_singlepdf.Visible = true;
                // The else branch hides both PST checkboxes for every other type.
                if (sysDataGridViewExportOptionHolderValue.Equals("New PST"))
                {
                    cb_exportToDefaultContactFolder.Visible = true;
                    cb_MergePST.Visible = true;
                }
                else
                {
                    cb_exportToDefaultContactFolder.Visible = false;
                    cb_MergePST.Visible = false;
                }

                // This check has to come after the New PST if/else, because that else hides the
                // contact-folder checkbox. Existing PST also clears the destination path and
                // disables the Export button.
                if (sysDataGridViewExportOptionHolderValue.Equals("Existing PST"))
                {
                    cb_exportToDefaultContactFolder.Visible = true;
                    txtbxDestinationPath.Text = "";
                    this.sysBtnExport.Enabled = false;
                }

                // "Office 365" is rewritten to "office365" in both the setting and the local, so
                // the switch and the XML lookups below see the rewritten name.
                if (string.Equals(Settings.GeneralSettings.m_strSelectedExportType, "Office 365"))
                {
                    Settings.GeneralSettings.m_strSelectedExportType = "office365";
                    sysDataGridViewExportOptionHolderValue = "office365";
                }
                switch (sysDataGridViewExportOptionHolderValue.ToLower())
                {

                    case "live exchange":
                        ExpAs = Settings.ExportAs.EXCHANGE;
                        SetExportToExchangeView(ExpAs);
                        break;

                    case "office365":
                        ExpAs = Settings.ExportAs.Office365;
                        SetExportToExchangeView(ExpAs);
                        break;
                    case "outlook cached contacts":
                        // DAT is the type for which the cancel button releases the COM objects and
                        // ends OUTLOOK processes.
                        ExpAs = Settings.ExportAs.DAT;
                        SetOtherExportOptionView(sysDataGridViewExportOptionHolderValue.ToLower());
                        break;
                    default:
                        SetOtherExportOptionView(sysDataGridViewExportOptionHolderValue.ToLower());
                        break;
                }

                // Every change of export type marks the mailbox name as invalid again.
                Settings.GeneralSettings.m_bIsMailboxNameInvalid = true;

                sysPnlControls.Refresh();

                // The ExportSettings object is created on first use and reused afterwards; either
                // way its settings are reloaded for the current ExpAs.
                if (m_objExportSettings == null)
                {
                    m_objExportSettings = new ExportSettings(true, null);
                    m_objExportSettings.GetAllExportSettings(ExpAs);
                }
                else
                    m_objExportSettings.GetAllExportSettings(ExpAs);
                // Runs after the settings load so that a loaded categories flag is turned off
                // again for EML, EXCHANGE, PRINT, MSG and PDF.
                if ((ExpAs == Settings.ExportAs.EML || ExpAs == Settings.ExportAs.EXCHANGE || ExpAs == Settings.ExportAs.PRINT || ExpAs == Settings.ExportAs.MSG || ExpAs == Settings.ExportAs.PDF) && Settings.GeneralSettings.m_bApplyCategories)
                    Settings.GeneralSettings.m_bApplyCategories = false;

                // These calls get the cell text without lower-casing, because they compare it with
                // XML element names.
                SetMaintainFolderHirarchyButton(sysDataGridViewExportOptionHolderValue);
                SetIgnoreSystemFolderButton(sysDataGridViewExportOptionHolderValue);
                SetAdvanceSettingOptionButton(sysDataGridViewExportOptionHolderValue);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SetExportViewAccordingToSelectedExportType", ex);
            }

        }
        #endregion

        /// <summary>
        /// Sets the folder-hierarchy checkbox and its link label from the child of any
        /// MaintainFolderHirarchyButton element whose name equals the export type. Only the exact
        /// text "LIVE EXCHANGE" is mapped to "EXCHANGE". XML element names cannot contain spaces,
        /// so a type such as "New PST" never matches and the checkbox keeps its earlier visibility.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetMaintainFolderHirarchyButton(string p_strFileType)
        {
            try
            {
                if (p_strFileType == "LIVE EXCHANGE")
                    p_strFileType = "EXCHANGE";
                f_nodeList = m_xmlDoc.GetElementsByTagName("MaintainFolderHirarchyButton");
                if (f_nodeList != null)
                {
                    if (f_nodeList.Count > 0)
                    {
                        foreach (XmlNode nodeCollection in f_nodeList)
                        {
                            foreach (XmlNode childnode in nodeCollection.ChildNodes)
                            {
                                // Every matching child is applied in turn, so when several match,
                                // the last one decides.
                                if (childnode.Name == p_strFileType)
                                {
                                    this.sysChkBxMaintainFolderHirarchy.Visible = Boolean.Parse(childnode.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                                    this.linkLabelMaintainFolderHierarchy.Visible = this.sysChkBxMaintainFolderHirarchy.Visible;
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
                //maintain folder hirarchy not available in ui no need to log this exception
            }
        }

        #region SetAdvanceSettingOptionButton
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAdvanceSettingOptionButton(string p_strFileType)
        {
            try
            {
                if (p_strFileType == "LIVE EXCHANGE")
                    p_strFileType = "EXCHANGE";
                f_nodeList = m_xmlDoc.GetElementsByTagName("AdvanceSettingOption");
                if (f_nodeList != null)
                {
                    if (f_nodeList.Count > 0)
                    {
                        foreach (XmlNode nodeCollection in f_nodeList)
                        {
                            foreach (XmlNode childnode in nodeCollection.ChildNodes)
                            {
                                if (childnode.Name == p_strFileType)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch 
            {
            }
        }
        #endregion

        #region SetIgnoreSystemFolderButton
        /// <summary>
        /// Sets the skip-system-folders checkbox and its link label from the child of any
        /// IgnoreSystemFolderButton element whose name equals the export type, using the same "LIVE
        /// EXCHANGE" mapping. This overrides the visibility set from the general visibility
        /// element, and a type with no matching child keeps the current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIgnoreSystemFolderButton(string p_strFileType)
        {
            try
            {
                if (p_strFileType == "LIVE EXCHANGE")
                    p_strFileType = "EXCHANGE";
                f_nodeList = m_xmlDoc.GetElementsByTagName("IgnoreSystemFolderButton");
                if (f_nodeList != null)
                {
                    if (f_nodeList.Count > 0)
                    {
                        foreach (XmlNode nodeCollection in f_nodeList)
                        {
                            foreach (XmlNode childnode in nodeCollection.ChildNodes)
                            {
                                if (childnode.Name == p_strFileType)
                                {
                                    // A value that Boolean.Parse rejects throws into the silent
                                    // catch, leaving the link label as it was.
                                    this.sysChkSkipSystemFolders.Visible = Boolean.Parse(childnode.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
                                    lnkLblSystemFolders.Visible = this.sysChkSkipSystemFolders.Visible;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                //Ignore system folder not avl in UI not requried to logs
            }
        }

        #endregion
        #endregion
    }
}
