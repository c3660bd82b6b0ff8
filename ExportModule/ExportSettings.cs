/*
 * Builds a borderless settings dialog whose tabs and option controls come from an XML settings
 * file, and reads and writes that same file for the export code. The constructor loads the file
 * into m_xmlDoc, also shared through Settings.XMLDoc, and unless asked for an empty object it
 * styles the header and footer and builds the tabs for the chosen export type. Controls are kept
 * per export type in _TabWiseControlList; the Save button validates them, then the Save*ToXml
 * methods write values back. The Get* methods run the other way, copying settings nodes into
 * static Settings values.
 */
using TORTEZA.MailExaminerCommon;
using TORTEZA.Writer.SysWriterCommon;
using static ExportModule.Classes.Commons.ClassObjects;
using static ExportModule.Settings;
using ExportModule.UserControls;
using log4net.Core;
using GalneVan.Tools;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysLabel;
using GalneVan.Tools.SysPanel;
using GalneVan.Tools.SysPictureBox;
using GalneVan.Tools.SysTableLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace ExportModule
{
    /// <summary>
    /// One form instance owns one parsed copy of the settings file, and every reader and writer
    /// below works on m_xmlDoc. LoadExportSettingsXml must therefore have run before any of them;
    /// the constructor does this. If the file is missing, m_xmlDoc stays null on a new instance and
    /// those methods fail with NullReferenceException.
    /// </summary>
    public class ExportSettings : Form
    {
        #region Fields
        /// <summary>
        /// In-memory settings document. Edits to its nodes stay in memory until a Save call writes
        /// the whole document back to Settings.XMLDoc.m_strBasicExportSettings.
        /// </summary>
        private XmlDocument m_xmlDoc;
        /// <summary>
        /// Scratch result of the most recent GetElementsByTagName call. Many methods overwrite it,
        /// so a value read here is only valid until the next method that queries the document.
        /// </summary>
        private XmlNodeList f_nodeList;
        /// <summary>
        /// Kind names of every control SetTabsVisibility builds, across all tabs, appended in load
        /// order with duplicates allowed. sysBtnSave_Click checks this list to decide which
        /// validations run. The same list object is stored under each tab's text in
        /// m_DictTabControls.
        /// </summary>
        private List<string> m_lstControl = new List<string>();
        /// <summary>
        /// Maps untranslated tab text to the control-kind list. Add throws on a repeated tab text,
        /// and the per-tab catch in SetTabsVisibility logs that.
        /// </summary>
        private Dictionary<string, List<string>> m_DictTabControls = new Dictionary<string, List<string>>();
        private Color objColor;
        private TabPage tabSettings;
        public static Logger.ExceptionLogger m_objLogFile;
        /// <summary>
        /// Export types this form edits. setPropertiesFromXML appends the normalized type, and the
        /// save path looks each one up in _TabWiseControlList, so every entry must equal a tab
        /// node's name attribute.
        /// </summary>
        private List<string> objExportTypes = new List<string>();
        /// <summary>
        /// These control fields are set by the Add*OnTab or Save*ToXml method that handles that
        /// control, and several are cleared in a finally block afterwards. They only hold a value
        /// during that work; _TabWiseControlList is the lasting handle on a tab's controls.
        /// </summary>
        private PaperPreference m_objPaperPreference;
        private PaperMargin m_objPaperMargin;
        private VcardVersion m_objVcardVersion;
        private LiveExchange m_objLiveExchange;
        private SplitControl m_objSplitControl;
        private NamingConvention m_objNamingControl;
        private DateFilterControl m_objDateFilterControl;
        private SplitControl m_objSplit;
        private BatesNumberControl m_objBatesNumberControl;
        private SysCheckBox sysChkInternetMessageHeader;
        private DateStampControl m_objDateStampControl;
        private CategoryControl m_objCategoryControl;
        private O365ImpersonationControl m_objO365Control;
        /// <summary>
        /// Maps an export type (a tab node's name attribute) to a dictionary from control key to
        /// control instance, for example "DateFilterControl" to the DateFilterControl on that tab.
        /// The Add*OnTab methods fill it; sysBtnSave_Click and saveAllTabSettings read it.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> _TabWiseControlList = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// Cursor position, in the pressed control's coordinates, when the left button went down.
        /// ExportSettings_MouseMove offsets the form by the cursor's distance from this point.
        /// </summary>
        private Point m_objDragStart;

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        private IContainer components = null;
        private SysTableLayoutPanel sysTblPnlExportSettings;
        private SysPanel sysPanel_Title;
        private SysPanel sysPanel_Bottom;
        private SysPictureBox sysTitleIcon;
        private SysButton sysBtnCancle;
        private SysButton sysBtnSave;
        private SysPanel sysPanel1;
        private TabPage tabPSTSettings;
        private TabPage tabPDFSettings;
        private SysTableLayoutPanel sysTblPnlPDF;
        private SysTableLayoutPanel sysTblPnlPSTSettings;
        private TabPage tabMsgSettings;
        private SysTableLayoutPanel sysTblPanelMSGSettings;
        private SysLabel sysLblTitle;
        private FlatTabControl exportTabControl;
        #endregion

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        #region Constructor
        /// <summary>
        /// Order matters here. The logger is replaced first so that later steps can log.
        /// InitializeComponent then creates the designer controls that the header, footer and tab
        /// builders style, and the XML must be loaded before setPropertiesFromXML reads it. With
        /// f_CreateEmptyObject true, only the document is loaded: no header styling, tabs or
        /// control dictionaries are built.
        /// </summary>
        public ExportSettings(bool f_CreateEmptyObject, string p_strSelectedExportType)
        {
            // m_objLogFile is static, so each new form replaces the logger used by every instance.
            m_objLogFile = new Logger.ExceptionLogger("ExportOptionView");
            InitializeComponent();
            LoadExportSettingsXml();
            if (!f_CreateEmptyObject) setPropertiesFromXML(p_strSelectedExportType);
        }

        #endregion

        /// <summary>
        /// Reads the file named by Settings.XMLDoc.m_strBasicExportSettings into a fresh document
        /// and shares it through Settings.XMLDoc.m_xmlDoc. When the file is absent nothing changes:
        /// a new form keeps m_xmlDoc null and a reloaded one keeps its older copy. A malformed file
        /// makes Load throw, and this method does not catch it.
        /// </summary>
        internal void LoadExportSettingsXml()
        {
            if (File.Exists(Settings.XMLDoc.m_strBasicExportSettings))
            {
                m_xmlDoc = new XmlDocument();
                // A null XmlResolver stops the parser from fetching external DTDs or entities that
                // the file references.
                m_xmlDoc.XmlResolver = null;
                m_xmlDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
                // Other code reading Settings.XMLDoc.m_xmlDoc gets this same object, so edits made
                // through this form are visible there even before they are saved.
                Settings.XMLDoc.m_xmlDoc = m_xmlDoc;
            }
        }

        /// <summary>
        /// Normalizes the caller's export type and records it, then styles the header and footer
        /// and builds the tabs. SetTabsVisibility must come after objExportTypes holds the type,
        /// because it only builds tab nodes whose name attribute is in that list.
        /// </summary>
        internal void setPropertiesFromXML(string p_SelectedExportType)
        {
            // Matching is by substring and is case-sensitive. Any text containing "LIVE EXCHANGE"
            // becomes "EXCHANGE", and text containing lower-case "office365" becomes "Office365".
            // Anything else is kept as given and must equal a tab node name exactly.
            if (p_SelectedExportType.Contains("LIVE EXCHANGE"))
                p_SelectedExportType = "EXCHANGE";
            else if (p_SelectedExportType.Contains("office365"))
                p_SelectedExportType = "Office365";

            // The type is appended, not replaced, so a second call on the same form adds a second
            // type and builds its tabs next to the first.
            objExportTypes.Add(p_SelectedExportType);
            ReadHeaderPropertiesFromXml();
            ReadFooterPropertiesFromXml();
            SetTabsVisibility();
        }

        private void readExportTypes(XmlDocument m_xmlDoc)
        {
            try
            {
                f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_ExportTypes);
                foreach (XmlNode objNode in f_nodeList)
                {
                    if (objNode.HasChildNodes)
                    {
                        foreach (XmlNode objChild in objNode.ChildNodes)
                        {
                            if (objChild.Attributes["visibility"].Value.ToString() == "true")
                                objExportTypes.Add(objChild.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "readExportTypes", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "readExportTypes", ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the visible tabs. For each CommonTabs element it walks the tab nodes and keeps
        /// only those whose name attribute is in objExportTypes. An invisible tab removes
        /// tabPDFSettings; a visible one gets a fresh page and panel from AddNewTab, filled from
        /// its control nodes. The nested try blocks limit the damage: a failing control skips only
        /// that control, a failing tab skips the rest of that tab, and a failing CommonTabs element
        /// skips that element. Every failure is logged.
        /// </summary>
        private void SetTabsVisibility()
        {
            // Holds the current tab's layout panel. AddNewTab replaces it for each tab, and each
            // Add*OnTab method receives it by ref to append rows.
            SysTableLayoutPanel sysTblPnl = null;
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_CommonTabs);
            foreach (XmlNode objNode in f_nodeList)
            {
                try
                {
                    if (objNode.HasChildNodes)
                    {
                        foreach (XmlNode objTabNode in objNode.ChildNodes)
                        {
                            // A fresh dictionary for each tab node, so each export type gets its
                            // own set of control keys. It is stored even when no control was
                            // added.
                            Dictionary<string, object> dictControls = new Dictionary<string, object>();
                            try
                            {
                                if (objExportTypes.Contains(objTabNode.Attributes[Settings.XMLDoc.m_strAttribName].Value))
                                {
                                    // Convert.ToBoolean accepts "true" or "false" in any case. Any
                                    // other text throws FormatException; the per-tab catch logs it
                                    // and this tab is skipped.
                                    if (!Convert.ToBoolean(objTabNode.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                                    {
                                        exportTabControl.TabPages.Remove(tabPDFSettings);
                                    }
                                    else
                                    {
                                        // AddNewTab also sets the tabSettings field, which the
                                        // next lines style. The font size is fixed at 8.25; only
                                        // the family comes from the XML.
                                        sysTblPnl = AddNewTab(sysTblPnl, objTabNode);
                                        tabSettings.Font = new Font(objTabNode.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                                        objColor = Color.FromName(objTabNode.Attributes["ForeColor"].Value.ToString());
                                        tabSettings.ForeColor = objColor;
                                        if (objTabNode.HasChildNodes)
                                        {
                                            foreach (XmlNode objControlNode in objTabNode.ChildNodes)
                                            {
                                                try
                                                {
                                                    // Dispatches on the control node's name attribute
                                                    // and ignores names not listed. The string recorded
                                                    // in m_lstControl is not always the node name:
                                                    // "PaperMargin" records "Margine", "PDFAdvance" and
                                                    // "PRINTAdvance" both record "PDFExportControl", and
                                                    // "LiveExchangeAdvance" records
                                                    // "LiveExchangeControl". sysBtnSave_Click tests for
                                                    // these recorded strings. A name is recorded even
                                                    // when the Add method skipped an invisible control
                                                    // or caught an error.
                                                    switch (objControlNode.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                                                    {
                                                        case "PaperMargin":
                                                            AddMargineControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("Margine");
                                                            break;
                                                        case "PageSettings":
                                                            AddPageSettingsControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("PageSettings");
                                                            break;
                                                        case "NamingConvention":
                                                            AddNamingConventionControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("NamingConvention");
                                                            break;
                                                        case "SplitPSTControl":
                                                            AddSplitPSTControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("SplitPSTControl");
                                                            break;
                                                        case "DateFilterControl":
                                                            AddDateFilterControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("DateFilterControl");
                                                            break;
                                                        case "CategoriesFilterControl":
                                                            AddCategoriesFilterControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("CategoriesFilterControl");
                                                            break;
                                                        case "LiveExchangeControl":
                                                            AddLiveExchangeControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("LiveExchangeControl");
                                                            break;
                                                        case "PDFAdvance":
                                                            AddPDFExportControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("PDFExportControl");
                                                            break;
                                                        case "PRINTAdvance":
                                                            AddPDFExportControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("PDFExportControl");
                                                            break;
                                                        case "UserImpersonationControl":
                                                            AddUserImpersonationControlOnTAb(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("UserImpersonationControl");
                                                            break;
                                                        case "LiveExchangeAdvance":
                                                            AddLiveExchangeExportControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("LiveExchangeControl");
                                                            break;
                                                        // "Office365" uses the same control builder as
                                                        // "LiveExchangeAdvance" but is recorded under its
                                                        // own name.
                                                        case "Office365":
                                                            AddLiveExchangeExportControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("Office365");
                                                            break;
                                                        case "VCARDAdvance":
                                                            AddVcardControlOnTab(ref sysTblPnl, objControlNode, ref dictControls);
                                                            m_lstControl.Add("VCARDAdvance");
                                                            break;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.Message);
                                                    m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.StackTrace);
                                                }
                                            }
                                            // The page is attached only when its tab node has
                                            // child nodes. The m_DictTabControls key is the
                                            // untranslated text, which the next line then replaces
                                            // with the resource string for "EXPORTMODULE_" plus
                                            // that text. Swapping these two lines would change the
                                            // dictionary keys.
                                            exportTabControl.Controls.Add(tabSettings);
                                            m_DictTabControls.Add(tabSettings.Text, m_lstControl);
                                            // GetSelectedTab matches on tabSettings.Name, which
                                            // keeps the XML name attribute, so translating Text
                                            // does not affect tab selection.
                                            tabSettings.Text = ResourceStrManager.GetString("EXPORTMODULE_" + tabSettings.Text, Classes.Commons.Strings.AppLanguage);
                                        }
                                        // Keyed by the tab node name, which matched an entry of
                                        // objExportTypes, so save code can find this tab's
                                        // controls by export type. A repeated name makes Add
                                        // throw, and the per-tab catch logs it.
                                        _TabWiseControlList.Add(objTabNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString(), dictControls);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.Message);
                                m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.StackTrace);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.Message);
                    m_objLogFile.LogError("ExportOptionView", "SetTabsVisibility", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Adds the impersonation control as a new row only when the node's visibility attribute is
        /// true. It registers the control under "UserImpersonationControl", the key used by the
        /// Office365 credential checks in sysBtnSave_Click and by SaveUserImpersonationValuestoXml.
        /// </summary>
        private void AddUserImpersonationControlOnTAb(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    O365ImpersonationControl objControl = new O365ImpersonationControl(xml);
                    objControl.Visible = true;
                    objControl.Dock = DockStyle.Fill;
                    // Row count and row styles grow together from zero, because AddNewTab creates
                    // an empty panel. The style index returned below therefore equals RowCount -
                    // 1: on a fresh tab the first control gets RowCount 1 and row 0, the second
                    // RowCount 2 and row 1. An absolute row keeps the control's own height rather
                    // than a share of the panel. The sibling Add methods repeat this pattern.
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                    sysPanel.Controls.Add(objControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    // Dictionary.Add throws if this key already exists on the tab, for example
                    // when one tab has two impersonation nodes. The catch logs it, but the row has
                    // already been added.
                    pControlList.Add("UserImpersonationControl", objControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddUserImpersonationControlOnTAb", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddUserImpersonationControlOnTAb", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the PDF or print advanced control without checking visibility. The tab's control
        /// dictionary is passed by ref into the control's constructor, and this method adds no key
        /// of its own, so any keys this control contributes are added there. The empty catch means
        /// a failure here leaves no log entry.
        /// </summary>
        private void AddPDFExportControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> controlList)
        {
            SysPanel sysPanel = null;
            try
            {
                sysPanel = new SysPanel();
                sysPanel.Dock = DockStyle.Fill;
                PDFExportControl objControl = new PDFExportControl(xml, ref controlList);
                objControl.Dock = DockStyle.Fill;
                sysTblPnl.RowCount++;
                int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                sysPanel.Controls.Add(objControl);
                sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same pattern as AddPDFExportControlOnTab for the "LiveExchangeAdvance" and
        /// "Office365" nodes. There is no visibility check, the tab dictionary goes by ref into the
        /// control's constructor, and failures are swallowed without logging.
        /// </summary>
        private void AddLiveExchangeExportControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> controlList)
        {
            SysPanel sysPanel = null;
            try
            {
                sysPanel = new SysPanel();
                sysPanel.Dock = DockStyle.Fill;
                LiveExchangeExportControl objControl = new LiveExchangeExportControl(xml, ref controlList);
                objControl.Dock = DockStyle.Fill;
                sysTblPnl.RowCount++;
                int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                sysPanel.Controls.Add(objControl);
                sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates the tab page and its layout panel for a tab node and stores the page in
        /// tabSettings, which the caller styles and later attaches. The name attribute becomes the
        /// page Name used by GetSelectedTab; the display-name attribute becomes the untranslated
        /// Text. If the display-name attribute is missing, the error is logged and the new panel is
        /// returned without being added to the page, so the caller continues with a partly set-up
        /// tab.
        /// </summary>
        private SysTableLayoutPanel AddNewTab(SysTableLayoutPanel sysTblPnl, XmlNode objXmlChild)
        {
            try
            {
                tabSettings = new TabPage();
                tabSettings.BackColor = Color.FromName("White");
                sysTblPnl = new SysTableLayoutPanel();
                sysTblPnl.Margin = new Padding(0);
                sysTblPnl.Dock = DockStyle.Fill;
                sysTblPnl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
                tabSettings.Text = objXmlChild.Attributes[Settings.XMLDoc.m_strAttribDisplayName].Value.ToString();
                tabSettings.BackColor = Color.White;
                tabSettings.Name = objXmlChild.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();
                tabSettings.Controls.Add(sysTblPnl);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddNewTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddNewTab", ex.StackTrace);
            }
            return sysTblPnl;
        }

        /// <summary>
        /// Adds the connection control and registers it as "LiveExchangeControl", the key that
        /// sysBtnSave_Click and SaveLiveExchangeControlValueToXml look up. Unlike most siblings, it
        /// ignores the node's visibility attribute and docks the control to the top of its cell
        /// instead of filling it.
        /// </summary>
        private void AddLiveExchangeControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                sysPanel = new SysPanel();
                sysPanel.Dock = DockStyle.Fill;
                LiveExchange objControl = new LiveExchange(xml);
                objControl.Visible = true;
                objControl.Dock = DockStyle.Top;
                sysTblPnl.RowCount++;
                int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                sysPanel.Controls.Add(objControl);
                sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                pControlList.Add("LiveExchangeControl", objControl);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddLiveExchangeControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddLiveExchangeControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the category filter control when it is visible, under "CategoriesFilterControl". On
        /// save, its m_bInvalidSettings flag can block saving, and SaveCategoryControlValueToXml
        /// writes its checkboxes back to the file.
        /// </summary>
        private void AddCategoriesFilterControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    CategoryControl objControl = new CategoryControl(xml);
                    objControl.Visible = true;
                    objControl.Dock = DockStyle.Fill;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                    sysPanel.Controls.Add(objControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("CategoriesFilterControl", objControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddCategoriesFilterControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddCategoriesFilterControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the date filter control when it is visible, under "DateFilterControl".
        /// sysBtnSave_Click refuses to save while its m_bInvalidSettings is set, and
        /// SaveDateFilterControlValueToXml writes its two dates.
        /// </summary>
        private void AddDateFilterControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    DateFilterControl objControl = new DateFilterControl(xml);
                    objControl.Visible = true;
                    objControl.Dock = DockStyle.Fill;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = objControl.Size.Height;
                    sysPanel.Controls.Add(objControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("DateFilterControl", objControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddSplitPSTControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddSplitPSTControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the split control when it is visible. It is kept in m_objSplit as well as under
        /// "SplitPSTControl". SaveSplitPSTControlValueToXml clears m_objSplit in its finally block,
        /// so only the dictionary entry lasts.
        /// </summary>
        private void AddSplitPSTControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    m_objSplit = new SplitControl(xml);
                    m_objSplit.Dock = DockStyle.Fill;
                    m_objSplit.Visible = true;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = m_objSplit.Height;
                    sysPanel.Controls.Add(m_objSplit);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("SplitPSTControl", m_objSplit);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddSplitPSTControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddSplitPSTControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the naming control when it is visible, under "NamingConvention". AutoSize is
        /// switched off before the control's Height is copied into the row style.
        /// SaveNamingConventionValueToXml clears m_objNamingControl after writing.
        /// </summary>
        private void AddNamingConventionControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    m_objNamingControl = new NamingConvention(xml);
                    m_objNamingControl.Visible = true;
                    m_objNamingControl.Dock = DockStyle.Fill;
                    m_objNamingControl.AutoSize = false;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = m_objNamingControl.Height;
                    sysPanel.Controls.Add(m_objNamingControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("NamingConvention", m_objNamingControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddPageSettingsControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddPageSettingsControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the page size and orientation control under the key "PaperPreference", not the node
        /// name "PageSettings"; saveAllTabSettings dispatches on that key. The row is 7 pixels
        /// taller than the control, so a 100-pixel control gets a 107-pixel row.
        /// </summary>
        private void AddPageSettingsControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    m_objPaperPreference = new PaperPreference(xml);
                    m_objPaperPreference.Visible = true;
                    m_objPaperPreference.Dock = DockStyle.Fill;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = m_objPaperPreference.Height + 7;
                    sysPanel.Controls.Add(m_objPaperPreference);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("PaperPreference", m_objPaperPreference);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddPageSettingsControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddPageSettingsControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the margin control when it is visible, under "PaperMargin"; its entry in
        /// m_lstControl is "Margine". SavePaperMarginControlValueToXml writes nothing while this
        /// control reports invalid input.
        /// </summary>
        private void AddMargineControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    PaperMargin objControl = new PaperMargin(xml);
                    objControl.Visible = true;
                    objControl.Dock = DockStyle.Fill;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                    sysPanel.Controls.Add(objControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("PaperMargin", objControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddMargineControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddMargineControlOnTab", ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the vCard version control when it is visible, under "VCARDAdvance", the key
        /// SaveVcardVersionControlValueToXml reads.
        /// </summary>
        private void AddVcardControlOnTab(ref SysTableLayoutPanel sysTblPnl, XmlNode xml, ref Dictionary<string, object> pControlList)
        {
            SysPanel sysPanel = null;
            try
            {
                if (Convert.ToBoolean(xml.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString()))
                {
                    sysPanel = new SysPanel();
                    sysPanel.Dock = DockStyle.Fill;
                    VcardVersion objControl = new VcardVersion(xml);
                    objControl.Visible = true;
                    objControl.Dock = DockStyle.Fill;
                    sysTblPnl.RowCount++;
                    int rowIndex = sysTblPnl.RowStyles.Add(new RowStyle(SizeType.Absolute));
                    sysTblPnl.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                    sysTblPnl.RowStyles[rowIndex].Height = objControl.Height;
                    sysPanel.Controls.Add(objControl);
                    sysTblPnl.Controls.Add(sysPanel, 0, sysTblPnl.RowCount - 1);
                    pControlList.Add("VCARDAdvance", objControl);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "AddVcardControlOnTab", ex.Message);
                m_objLogFile.LogError("ExportOptionView", "AddVcardControlOnTab", ex.StackTrace);
            }
        }

        private void updateRowPersentage(SysTableLayoutPanel sysTblPnl)
        {
            int rowCount = sysTblPnl.RowCount;
            float rowPercentage = 100 / rowCount;
            for (int index = 0; index < rowCount; index++)
            {
                sysTblPnl.RowStyles[index].SizeType = SizeType.Percent;
                sysTblPnl.RowStyles[index].Height = rowPercentage;
            }
        }

        /// <summary>
        /// Styles the title bar from every Header element; if there are several, the last one
        /// processed wins. Image paths in the Background and Icon attributes are joined to the
        /// executing assembly's folder and normalized by Path.GetFullPath. A missing attribute or
        /// unreadable image throws, which skips the rest of that element's styling and is logged.
        /// </summary>
        private void ReadHeaderPropertiesFromXml()
        {
            Color foreColor;
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_Header);
            if (f_nodeList != null && f_nodeList.Count > 0)
            {
                Image image;
                foreach (XmlNode objNode in f_nodeList)
                {
                    try
                    {
                        // Image.FromFile keeps the file open for as long as the Image lives, so
                        // these files stay in use while the form shows them.
                        image = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + objNode.Attributes["Background"].Value.ToString()));
                        sysPanel_Title.BackgroundImage = image;
                        image = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + objNode.Attributes["Icon"].Value.ToString()));
                        sysTitleIcon.BackgroundImage = image;
                        sysTitleIcon.Size = new Size(15, 15);
                        string imageStyle = objNode.Attributes["ImageStyle"].Value.ToString();
                        // ImageStyle is compared case-insensitively; unknown text falls back to
                        // Stretch, the same as "stretch".
                        switch (imageStyle.ToLower())
                        {
                            case "stretch":
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                            case "center":
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.Center;
                                break;
                            case "tile":
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.Tile;
                                break;
                            case "zoom":
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.Zoom;
                                break;
                            case "none":
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.None;
                                break;
                            default:
                                sysPanel_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                        }
                        // The title text comes from a constant prefix and
                        // Settings.Constant.m_Product, not from the XML. Only the font family and
                        // color come from the element, at a fixed 9-point bold size.
                        sysLblTitle.Text = "PrinoVex  " + Settings.Constant.m_Product;
                        sysLblTitle.Font = new Font(objNode.Attributes["Font"].Value.ToString(), 9f, FontStyle.Bold);
                        // Color.FromName accepts known color names such as "Black". An unknown
                        // name yields a color whose ARGB value is zero, which draws fully
                        // transparent.
                        foreColor = Color.FromName(objNode.Attributes["ForeColor"].Value.ToString());
                        sysLblTitle.ForeColor = foreColor;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("ExportOptionView", "ReadHeaderPropertiesFromXml", ex.Message);
                        m_objLogFile.LogError("ExportOptionView", "ReadHeaderPropertiesFromXml", ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Styles the bottom bar from the first child of each Footer element and sets the Save and
        /// Cancel captions from resource strings for the current application language. The button
        /// font is fixed here, not read from the XML. If the image step throws, the captions are
        /// never set and the buttons keep their designer text.
        /// </summary>
        private void ReadFooterPropertiesFromXml()
        {
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strTagBasicExportSettings_Footer);
            if (f_nodeList != null && f_nodeList.Count > 0)
            {
                Image image;
                foreach (XmlNode objNode in f_nodeList)
                {
                    try
                    {
                        image = Image.FromFile(Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + objNode.ChildNodes[0].Attributes["Background"].Value.ToString()));
                        sysPanel_Bottom.BackgroundImage = image;
                        string imageStyle = objNode.ChildNodes[0].Attributes["ImageStyle"].Value.ToString();
                        switch (imageStyle.ToLower())
                        {
                            case "stretch":
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                            case "center":
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.Center;
                                break;
                            case "tile":
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.Tile;
                                break;
                            case "zoom":
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.Zoom;
                                break;
                            case "none":
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.None;
                                break;
                            default:
                                sysPanel_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                        }
                        sysBtnCancle.Text = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNCANCLE", Classes.Commons.Strings.AppLanguage);
                        sysBtnSave.Text = ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSSETTINGSAVEBTN", Classes.Commons.Strings.AppLanguage);
                        sysBtnCancle.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                        sysBtnSave.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("ExportOptionView", "ReadFooterPropertiesFromXml", ex.Message);
                        m_objLogFile.LogError("ExportOptionView", "ReadFooterPropertiesFromXml", ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Closes without writing anything to the XML. It clears the global invalid-settings flag
        /// and sets m_UseImpersonationO365 to false, whatever it held before the dialog opened,
        /// then closes the form and forces a garbage collection.
        /// </summary>
        private void sysBtnCancle_Click(object sender, EventArgs e)
        {
            if (Settings.Constant.m_IsInvalidSettings) Settings.Constant.m_IsInvalidSettings = false;
            Settings.GeneralSettings.m_UseImpersonationO365 = false;
            Close();
            GC.Collect();
        }

        /// <summary>
        /// Validates, then saves. Each failed check shows the same invalid-settings alert and
        /// returns, leaving the form open and nothing written. The per-tab checks run only when
        /// m_lstControl names an Exchange, date filter or PDF control. They look up each export
        /// type in _TabWiseControlList; a type with no entry leaves dictControls null, and the
        /// ContainsKey call throws. Global Exchange and Office365 checks follow. Only when every
        /// check passes does saveAllTabSettings write, confirm and close.
        /// </summary>
        private void sysBtnSave_Click(object sender, EventArgs e)
        {
            if (m_lstControl.Contains("LiveExchangeControl") || m_lstControl.Contains("DateFilterControl") || m_lstControl.Contains("PDFExportControl"))
            {
                Dictionary<string, object> dictControls;
                foreach (string strExportType in objExportTypes)
                {
                    object objControl = null;
                    _TabWiseControlList.TryGetValue(strExportType, out dictControls);
                    if (dictControls.ContainsKey("LiveExchangeControl"))
                    {
                        dictControls.TryGetValue("LiveExchangeControl", out objControl);
                        if (objControl != null)
                        {
                            LiveExchange objLiveExchange = (LiveExchange)objControl;
                            // With admin credentials switched on, the name and password must be
                            // filled in. The server-version error label must also be hidden, or be
                            // showing the m_OutlookConfigure text.
                            if (objLiveExchange.sysChkUseAdminCredential.Checked)
                            {
                                if (string.IsNullOrEmpty(objLiveExchange.sysTxtBxAdminName.Text) || string.IsNullOrEmpty(objLiveExchange.sysTxtBxAdminPass.Text)
                                    || (objLiveExchange.syslblErrorServerVersion.Visible && objLiveExchange.syslblErrorServerVersion.Text != Settings.Message.m_OutlookConfigure))
                                {
                                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                    return;
                                }
                                // This check covers a hidden label that still holds the
                                // m_InvalidServerVersion text while the version box is at index 0.
                                // In that case the label is made visible and saving stops.
                                if (!objLiveExchange.syslblErrorServerVersion.Visible && objLiveExchange.syslblErrorServerVersion.Text == Settings.Message.m_InvalidServerVersion && objLiveExchange.comBxExchangeVersion.SelectedIndex == 0)
                                {
                                    objLiveExchange.syslblErrorServerVersion.Visible = true;
                                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                    return;
                                }
                                // The credentials are written into the global object before the IP
                                // check below. A save that then stops on an empty IP still leaves
                                // these admin credentials, with UseImpersonation true, in
                                // Settings.GeneralSettings.
                                if (Settings.GeneralSettings.m_objExchangeUserCredentials == null)
                                {
                                    Settings.GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials();
                                }
                                Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = new Credentials(objLiveExchange.sysTxtBxAdminName.Text, objLiveExchange.sysTxtBxAdminPass.Text);
                                Settings.GeneralSettings.m_objExchangeUserCredentials.UseImpersonation = true;
                                if (string.IsNullOrEmpty(objLiveExchange.sysTxtActDirIP.Text) || string.IsNullOrEmpty(objLiveExchange.sysTxtServerIP.Text))
                                {
                                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                    return;
                                }
                            }
                            else
                            {
                                // Without admin credentials, both IP boxes must be filled in. The
                                // global credentials are then replaced by a new object with
                                // UseImpersonation false and no admin login.
                                if (!string.IsNullOrEmpty(objLiveExchange.sysTxtActDirIP.Text) && !string.IsNullOrEmpty(objLiveExchange.sysTxtServerIP.Text))
                                {
                                    Settings.GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials();
                                    Settings.GeneralSettings.m_objExchangeUserCredentials.UseImpersonation = false;
                                }
                                else
                                {
                                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                    return;
                                }
                            }
                        }
                    }
                    // The date and category controls report their own validity through
                    // m_bInvalidSettings; if either is set, the save is blocked.
                    if (dictControls.ContainsKey("DateFilterControl"))
                    {
                        dictControls.TryGetValue("DateFilterControl", out objControl);
                        if (objControl != null)
                        {
                            DateFilterControl objDateFilter = (DateFilterControl)objControl;
                            if (objDateFilter.m_bInvalidSettings)
                            {
                                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                return;
                            }
                        }
                    }
                    if (dictControls.ContainsKey("CategoriesFilterControl"))
                    {
                        dictControls.TryGetValue("CategoriesFilterControl", out objControl);
                        if (objControl != null)
                        {
                            CategoryControl objCategory = (CategoryControl)objControl;
                            if (objCategory.m_bInvalidSettings)
                            {
                                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                return;
                            }
                        }
                    }
                }
                // After the per-tab loop, the Exchange-wide and general invalid flags are checked.
                // The "EXCHANGE" flag is checked again below for forms where this per-tab block
                // did not run.
                if ((objExportTypes.Contains("EXCHANGE") && Settings.Constant.m_IsExchangeSettingsInvalid) || Settings.Constant.m_IsInvalidSettings)
                {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                    return;
                }
            }
            if (objExportTypes.Contains("EXCHANGE"))
            {
                if (Settings.Constant.m_IsExchangeSettingsInvalid)
                {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                    return;
                }
                // When Exchange impersonation is on, an admin login must already be in the global
                // credentials. It can come from the per-tab check above or from
                // GetLiveExchangeSettings.
                if (Settings.GeneralSettings.m_useImpersonationExch)
                {
                    if (Settings.GeneralSettings.m_objExchangeUserCredentials == null || Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin == null)
                    {
                        SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                        return;
                    }
                }
            }
            else if (objExportTypes.Contains("Office365"))
            {
                // The Office365 impersonation control is checked only when one was built and
                // m_UseImpersonationO365 is on. This form only reads m_bIsvalidAdminCredentials
                // and never sets it. When it is true, the typed admin name and password become the
                // global Office365 credentials; when it is false, saving stops.
                if (m_lstControl.Contains("UserImpersonationControl") && Settings.GeneralSettings.m_UseImpersonationO365)
                {
                    Dictionary<string, object> dictO365Controls;
                    foreach (string strExportType in objExportTypes)
                    {
                        object objControl = null;
                        _TabWiseControlList.TryGetValue(strExportType, out dictO365Controls);
                        dictO365Controls.TryGetValue("UserImpersonationControl", out objControl);
                        if (objControl != null)
                        {
                            O365ImpersonationControl objImpersonation = (O365ImpersonationControl)objControl;
                            if (string.IsNullOrEmpty(objImpersonation.sysTxtAdminName.Text) || string.IsNullOrEmpty(objImpersonation.sysTxtAdminPass.Text))
                            {
                                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                return;
                            }
                            if (Settings.GeneralSettings.m_bIsvalidAdminCredentials)
                            {
                                if (Settings.GeneralSettings.m_objO365UserCredentials == null)
                                {
                                    Settings.GeneralSettings.m_objO365UserCredentials = new ExchangeUserCredentials();
                                }
                                Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = new Credentials(objImpersonation.sysTxtAdminName.Text, objImpersonation.sysTxtAdminPass.Text);
                            }
                            else
                            {
                                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                                return;
                            }
                        }
                    }
                }
                if (objExportTypes.Contains("Office365"))
                {
                    // This repeated credential check also covers forms that have no impersonation
                    // control on any tab.
                    if (!Settings.GeneralSettings.m_bIsvalidAdminCredentials && Settings.GeneralSettings.m_UseImpersonationO365)
                    {
                        SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidSettings, Choice.OK, IconType.Error);
                        return;
                    }
                }
            }
            // Every tab's values are written before the success message. The save methods catch
            // and log their own failures, so the success alert appears even if one of them failed.
            saveAllTabSettings();
            SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strSettingsSaveSuccessfully, Choice.OK, IconType.Information);
            Close();
        }

        /// <summary>
        /// Selects the page whose Name equals f_tabName exactly, case-sensitively. Name is the XML
        /// name attribute, not the translated caption. If nothing matches, the current selection
        /// stays.
        /// </summary>
        internal void GetSelectedTab(string f_tabName)
        {
            foreach (TabPage tabPage in exportTabControl.TabPages)
            {
                if (f_tabName.Equals(tabPage.Name))
                {
                    exportTabControl.SelectedTab = tabPage;
                    tabPage.BringToFront();
                    break;
                }
            }
        }

        /// <summary>
        /// Only a left press starts a drag. The form has no border (see InitializeComponent), so
        /// these handlers are how it gets moved.
        /// </summary>
        private void ExportSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                m_objDragStart = e.Location;
        }

        /// <summary>A drag by the title or the background moves the window.</summary>
        private void ExportSettings_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor coordinates are relative to the form, which moves with each step, so
            // every event shifts the form by the cursor's current offset from the start point. For
            // example, a start of (10,5) and a cursor at (14,8) shift the form by (4,3), after
            // which the offset is back to zero.
            if (e.Button == MouseButtons.Left)
                Location += new Size(e.X - m_objDragStart.X, e.Y - m_objDragStart.Y);
        }

        /// <summary>
        /// The title panel sits at the form's client origin with no margin, so its mouse
        /// coordinates equal the form's, and the shared start point works for both.
        /// </summary>
        private void sysPanel_Title_MouseDown(object sender, MouseEventArgs e)
        {
            ExportSettings_MouseDown(sender, e);
        }

        /// <summary>
        /// Disposes the designer components when disposing. Tab pages attached at run time are
        /// children of exportTabControl, so they are disposed along with the form's control tree in
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 758 by 500 borderless form holding a three-row table, with a 30-pixel
        /// title row, a stretching middle row for the tab control and a 30-pixel button row. Three
        /// designer tab pages and their panels are created here, but none is added to
        /// exportTabControl, which starts with no pages; SetTabsVisibility adds the run-time tabs.
        /// The form and title panel mouse events are wired to the drag handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportSettings));
            this.sysTblPnlExportSettings = new SysTableLayoutPanel();
            this.sysPanel_Title = new SysPanel();
            this.sysLblTitle = new SysLabel();
            this.sysTitleIcon = new SysPictureBox();
            this.sysPanel_Bottom = new SysPanel();
            this.sysBtnSave = new SysButton();
            this.sysBtnCancle = new SysButton();
            this.sysPanel1 = new SysPanel();
            this.exportTabControl = new FlatTabControl();
            this.tabPSTSettings = new TabPage();
            this.sysTblPnlPSTSettings = new SysTableLayoutPanel();
            this.tabPDFSettings = new TabPage();
            this.sysTblPnlPDF = new SysTableLayoutPanel();
            this.tabMsgSettings = new TabPage();
            this.sysTblPanelMSGSettings = new SysTableLayoutPanel();
            this.sysTblPnlExportSettings.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            ((ISupportInitialize)(this.sysTitleIcon)).BeginInit();
            this.sysPanel_Bottom.SuspendLayout();
            this.sysPanel1.SuspendLayout();
            this.tabMsgSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysTblPnlExportSettings
            // 
            this.sysTblPnlExportSettings.ColumnCount = 1;
            this.sysTblPnlExportSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTblPnlExportSettings.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTblPnlExportSettings.Controls.Add(this.sysPanel_Bottom, 0, 2);
            this.sysTblPnlExportSettings.Controls.Add(this.sysPanel1, 0, 1);
            this.sysTblPnlExportSettings.Dock = DockStyle.Fill;
            this.sysTblPnlExportSettings.Location = new Point(0, 0);
            this.sysTblPnlExportSettings.Margin = new Padding(0);
            this.sysTblPnlExportSettings.Name = "sysTblPnlExportSettings";
            this.sysTblPnlExportSettings.RowCount = 3;
            this.sysTblPnlExportSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.sysTblPnlExportSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.sysTblPnlExportSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.sysTblPnlExportSettings.Size = new Size(758, 500);
            this.sysTblPnlExportSettings.TabIndex = 0;
            // 
            // sysPanel_Title
            // 
            this.sysPanel_Title.BackColor = Color.Transparent;
            this.sysPanel_Title.Controls.Add(this.sysLblTitle);
            this.sysPanel_Title.Controls.Add(this.sysTitleIcon);
            this.sysPanel_Title.Dock = DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new Point(0, 0);
            this.sysPanel_Title.Margin = new Padding(0);
            this.sysPanel_Title.Movable = false;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPanel_Title.Size = new Size(758, 30);
            this.sysPanel_Title.TabIndex = 1;
            this.sysPanel_Title.MouseDown += new MouseEventHandler(this.sysPanel_Title_MouseDown);
            this.sysPanel_Title.MouseMove += new MouseEventHandler(this.ExportSettings_MouseMove);
            // 
            // sysLblTitle
            // 
            this.sysLblTitle.AutoSize = true;
            this.sysLblTitle.BackColor = Color.Transparent;
            this.sysLblTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.sysLblTitle.Location = new Point(35, 8);
            this.sysLblTitle.Movable = false;
            this.sysLblTitle.Name = "sysLblTitle";
            this.sysLblTitle.Size = new Size(63, 13);
            this.sysLblTitle.TabIndex = 2;
            this.sysLblTitle.Text = "sysLabel1";
            // 
            // sysTitleIcon
            // 
            this.sysTitleIcon.BackColor = Color.Transparent;
            this.sysTitleIcon.BackgroundImageLayout = ImageLayout.None;
            this.sysTitleIcon.Image = ((Image)(resources.GetObject("sysTitleIcon.Image")));
            this.sysTitleIcon.Location = new Point(9, 7);
            this.sysTitleIcon.Name = "sysTitleIcon";
            this.sysTitleIcon.Size = new Size(15, 15);
            this.sysTitleIcon.TabIndex = 1;
            this.sysTitleIcon.TabStop = false;
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.Controls.Add(this.sysBtnSave);
            this.sysPanel_Bottom.Controls.Add(this.sysBtnCancle);
            this.sysPanel_Bottom.Dock = DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Location = new Point(0, 470);
            this.sysPanel_Bottom.Margin = new Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPanel_Bottom.Size = new Size(758, 30);
            this.sysPanel_Bottom.TabIndex = 2;
            // 
            // sysBtnSave
            // 
            this.sysBtnSave.FlatStyle = FlatStyle.Flat;
            this.sysBtnSave.Location = new Point(555, 3);
            this.sysBtnSave.Name = "sysBtnSave";
            this.sysBtnSave.Size = new Size(75, 23);
            this.sysBtnSave.TabIndex = 1;
            this.sysBtnSave.Text = "sysBtnSave";
            this.sysBtnSave.UseVisualStyleBackColor = true;
            this.sysBtnSave.Click += new EventHandler(this.sysBtnSave_Click);
            // 
            // sysBtnCancle
            // 
            this.sysBtnCancle.FlatStyle = FlatStyle.Flat;
            this.sysBtnCancle.Location = new Point(638, 3);
            this.sysBtnCancle.Name = "sysBtnCancle";
            this.sysBtnCancle.Size = new Size(75, 23);
            this.sysBtnCancle.TabIndex = 0;
            this.sysBtnCancle.Text = "sysBtnCancle";
            this.sysBtnCancle.UseVisualStyleBackColor = true;
            this.sysBtnCancle.Click += new EventHandler(this.sysBtnCancle_Click);
            // 
            // sysPanel1
            // 
            this.sysPanel1.BackColor = Color.Snow;
            this.sysPanel1.Controls.Add(this.exportTabControl);
            this.sysPanel1.Dock = DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new Point(0, 30);
            this.sysPanel1.Margin = new Padding(0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = default(SysPanel.MyEnum);
            this.sysPanel1.Size = new Size(758, 440);
            this.sysPanel1.TabIndex = 3;
            // 
            // exportTabControl
            // 
            this.exportTabControl.Dock = DockStyle.Fill;
            this.exportTabControl.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.exportTabControl.Location = new Point(0, 0);
            this.exportTabControl.Margin = new Padding(0);
            this.exportTabControl.myBackColor = Color.White;
            this.exportTabControl.Name = "exportTabControl";
            this.exportTabControl.Padding = new Point(0, 0);
            this.exportTabControl.SelectedIndex = 0;
            this.exportTabControl.ShowToolTips = true;
            this.exportTabControl.Size = new Size(758, 440);
            this.exportTabControl.TabIndex = 0;
            this.exportTabControl.TabPagesStyle = TabPageStyle.Flat;
            // 
            // tabPSTSettings
            // 
            this.tabPSTSettings.BackColor = Color.Transparent;
            this.tabPSTSettings.ImeMode = ImeMode.On;
            this.tabPSTSettings.Location = new Point(4, 22);
            this.tabPSTSettings.Name = "tabPSTSettings";
            this.tabPSTSettings.Padding = new Padding(3);
            this.tabPSTSettings.Size = new Size(729, 426);
            this.tabPSTSettings.TabIndex = 1;
            this.tabPSTSettings.Text = "Export Settings";
            // 
            // sysTblPnlPSTSettings
            // 
            this.sysTblPnlPSTSettings.ColumnCount = 1;
            this.sysTblPnlPSTSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTblPnlPSTSettings.Location = new Point(6, 15);
            this.sysTblPnlPSTSettings.Name = "sysTblPnlPSTSettings";
            this.sysTblPnlPSTSettings.RowCount = 1;
            this.sysTblPnlPSTSettings.RowStyles.Add(new RowStyle());
            this.sysTblPnlPSTSettings.Size = new Size(711, 399);
            this.sysTblPnlPSTSettings.TabIndex = 0;
            // 
            // tabPDFSettings
            // 
            this.tabPDFSettings.BackColor = Color.Transparent;
            this.tabPDFSettings.Location = new Point(4, 22);
            this.tabPDFSettings.Name = "tabPDFSettings";
            this.tabPDFSettings.Padding = new Padding(3);
            this.tabPDFSettings.Size = new Size(729, 426);
            this.tabPDFSettings.TabIndex = 2;
            this.tabPDFSettings.Text = "PDF Settings";
            // 
            // sysTblPnlPDF
            // 
            this.sysTblPnlPDF.ColumnCount = 1;
            this.sysTblPnlPDF.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTblPnlPDF.Location = new Point(6, 19);
            this.sysTblPnlPDF.Margin = new Padding(0);
            this.sysTblPnlPDF.Name = "sysTblPnlPDF";
            this.sysTblPnlPDF.RowCount = 3;
            this.sysTblPnlPDF.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.sysTblPnlPDF.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.sysTblPnlPDF.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.sysTblPnlPDF.Size = new Size(705, 392);
            this.sysTblPnlPDF.TabIndex = 0;
            // 
            // tabMsgSettings
            // 
            this.tabMsgSettings.BackColor = Color.White;
            this.tabMsgSettings.Controls.Add(this.sysTblPanelMSGSettings);
            this.tabMsgSettings.Location = new Point(4, 22);
            this.tabMsgSettings.Name = "tabMsgSettings";
            this.tabMsgSettings.Padding = new Padding(3);
            this.tabMsgSettings.Size = new Size(729, 426);
            this.tabMsgSettings.TabIndex = 3;
            this.tabMsgSettings.Text = "tabPage1";
            // 
            // sysTblPanelMSGSettings
            // 
            this.sysTblPanelMSGSettings.ColumnCount = 1;
            this.sysTblPanelMSGSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTblPanelMSGSettings.Location = new Point(6, 6);
            this.sysTblPanelMSGSettings.Name = "sysTblPanelMSGSettings";
            this.sysTblPanelMSGSettings.RowCount = 2;
            this.sysTblPanelMSGSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.sysTblPanelMSGSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.sysTblPanelMSGSettings.Size = new Size(717, 414);
            this.sysTblPanelMSGSettings.TabIndex = 0;
            // 
            // ExportSettings
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(758, 500);
            this.Controls.Add(this.sysTblPnlExportSettings);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ExportSettings";
            this.MouseDown += new MouseEventHandler(this.ExportSettings_MouseDown);
            this.MouseMove += new MouseEventHandler(this.ExportSettings_MouseMove);
            this.sysTblPnlExportSettings.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            ((ISupportInitialize)(this.sysTitleIcon)).EndInit();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.sysPanel1.ResumeLayout(false);
            this.tabMsgSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Writes every registered control back to the XML. For each export type it takes that
        /// type's control dictionary and dispatches on each key, ignoring keys with no case; each
        /// Save method saves the file itself. "BatesNumberFormat" also runs
        /// SaveDateStampValueToXml, which writes only when a "DateStamp" key exists. A type with no
        /// dictionary leaves dictControls null, so the Count check throws; the single outer catch
        /// logs it, and the remaining types are skipped.
        /// </summary>
        private void saveAllTabSettings()
        {
            Dictionary<string, object> dictControls;
            try
            {
                foreach (string strExportType in objExportTypes)
                {
                    _TabWiseControlList.TryGetValue(strExportType, out dictControls);
                    if (dictControls.Count > 0)
                    {
                        foreach (string strKey in dictControls.Keys)
                        {
                            switch (strKey)
                            {
                                case "NamingConvention":
                                    SaveNamingConventionValueToXml(dictControls, strExportType);
                                    break;
                                case "DateFilterControl":
                                    SaveDateFilterControlValueToXml(dictControls, strExportType);
                                    break;
                                case "CategoriesFilterControl":
                                    SaveCategoryControlValueToXml(dictControls, strExportType);
                                    break;
                                case "PaperMargin":
                                    SavePaperMarginControlValueToXml(dictControls, strExportType);
                                    break;
                                case "PaperPreference":
                                    SavePaperPreferenceValueToXml(dictControls, strExportType);
                                    break;
                                case "SplitPSTControl":
                                    SaveSplitPSTControlValueToXml(dictControls, strExportType);
                                    break;
                                case "LiveExchangeControl":
                                    // Exchange values are not written while
                                    // Settings.Constant.m_IsExchangeSettingsInvalid is set, so the
                                    // file keeps its previous connection details.
                                    if (!Settings.Constant.m_IsExchangeSettingsInvalid) SaveLiveExchangeControlValueToXml(dictControls, strExportType);
                                    break;
                                case "BatesNumberFormat":
                                    SaveBatesNumberValueToXml(dictControls, strExportType);
                                    SaveDateStampValueToXml(dictControls, strExportType);
                                    break;
                                case "DateStamp":
                                    SaveDateStampValueToXml(dictControls, strExportType);
                                    break;
                                case "InternetMessageHeader":
                                    SaveInternetMessageHeaderValueToXml(dictControls, strExportType);
                                    break;
                                case "UserImpersonationControl":
                                    SaveUserImpersonationValuestoXml(dictControls, strExportType);
                                    break;
                                case "Office365Control":
                                    SaveO365ControlValueToXml(dictControls, strExportType);
                                    break;
                                case "VCARDAdvance":
                                    SaveVcardVersionControlValueToXml(dictControls, strExportType);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "saveAllTabSettings", ex.Message);
            }
        }

        /// <summary>
        /// Writes the impersonation choice into the export type's settings element, with no
        /// "Advance" name mapping. With the checkbox on, it rebuilds the global Office365
        /// credentials and finds the "UserImpersonationControl" child. The admin name goes into the
        /// child whose name contains "Email", and the password, passed through
        /// FileProtection.EnryptTextWithKey, into every other child. With the checkbox off, it
        /// writes the state into the first child node and stops. The file is saved either way.
        /// </summary>
        private void SaveUserImpersonationValuestoXml(Dictionary<string, object> p_dictObjValue, string f_TempExportType)
        {
            object objControl;
            FileProtection objFileProtection = new FileProtection();
            try
            {
                p_dictObjValue.TryGetValue("UserImpersonationControl", out objControl);
                if (objControl != null)
                {
                    m_objO365Control = (O365ImpersonationControl)objControl;
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (m_objO365Control.sysChkUseImpersonation.Checked)
                        {
                            // These lines run for every child visited before the match, so the
                            // credentials object is rebuilt several times but ends with the same
                            // values.
                            Settings.GeneralSettings.m_objO365UserCredentials = new ExchangeUserCredentials();
                            Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = new Credentials(m_objO365Control.sysTxtAdminName.Text, m_objO365Control.sysTxtAdminPass.Text);
                            if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value != "UserImpersonationControl")
                            {
                                continue;
                            }
                            // bool.ToString gives "True" or "False". The readers use bool.Parse or
                            // a lower-cased comparison, so both spellings are accepted.
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objO365Control.sysChkUseImpersonation.Checked.ToString();
                            foreach (XmlNode objChild in objNode.ChildNodes)
                            {
                                if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value.Contains("Email"))
                                {
                                    objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objO365Control.sysTxtAdminName.Text;
                                }
                                else
                                {
                                    string strEncryptedPass = objFileProtection.EnryptTextWithKey(m_objO365Control.sysTxtAdminPass.Text);
                                    objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = strEncryptedPass;
                                }
                            }
                            break;
                        }
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objO365Control.sysChkUseImpersonation.Checked.ToString();
                        break;
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveUserImpersonationValuestoXml", ex.Message);
            }
        }

        /// <summary>
        /// Writes the internet-header checkbox into the "InternetMessageHeader" node. "PDF" and
        /// "PRINT" are mapped to "PDFAdvance" and "PRINTAdvance" before the element name is built.
        /// Without that key in the dictionary, the field keeps whatever checkbox it last held; if
        /// it was never set, reading Checked throws and the error is logged. The file is saved only
        /// when the node is found.
        /// </summary>
        private void SaveInternetMessageHeaderValueToXml(Dictionary<string, object> p_dictObjValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_dictObjValue.TryGetValue("InternetMessageHeader", out objControl);
                if (objControl != null)
                {
                    sysChkInternetMessageHeader = (SysCheckBox)objControl;
                }
                if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                XmlNode objSettingsNode = f_nodeList[0];
                foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "InternetMessageHeader")
                    {
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = sysChkInternetMessageHeader.Checked.ToString();
                        m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveInternetMessageHeaderValueToXml", ex.Message);
            }
        }

        /// <summary>
        /// Writes the date-stamp position, format and on/off state into the "DateStamp" node:
        /// position into its first child and format into its second, by index, so the XML must keep
        /// that child order. It does nothing without a "DateStamp" control; otherwise it saves even
        /// if no node matched.
        /// </summary>
        private void SaveDateStampValueToXml(Dictionary<string, object> f_dictObjValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                f_dictObjValue.TryGetValue("DateStamp", out objControl);
                if (objControl != null)
                {
                    m_objDateStampControl = (DateStampControl)objControl;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "DateStamp")
                        {
                            objNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objDateStampControl.sysCmbDatePosition.Text.ToString();
                            objNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objDateStampControl.sysCmbDateFormat.Text.ToString();
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objDateStampControl.sysChkDateStamp.Checked.ToString();
                            break;
                        }
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveDateFilterControlValueToXml", ex.Message);
            }
        }

        /// <summary>
        /// Writes the Bates control into two sibling nodes. "BatesNumberFormat" gets start number,
        /// position and increment in children 0, 1 and 2, plus the on/off state. "DateStamp" gets
        /// position and format in children 0 and 1, and stores the checkbox state only while that
        /// checkbox is enabled; a disabled one stores "false". SetBatesNumberSettings reads these
        /// same positions back.
        /// </summary>
        private void SaveBatesNumberValueToXml(Dictionary<string, object> f_dictObjValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                f_dictObjValue.TryGetValue("BatesNumberFormat", out objControl);
                if (objControl != null)
                {
                    m_objBatesNumberControl = (BatesNumberControl)objControl;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "BatesNumberFormat")
                        {
                            objNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysTxtNumber.Text;
                            objNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysCmbNumericPosition.Text.ToString();
                            objNode.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.IncrementBy.Value.ToString();
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysChkBatesNumber.Checked.ToString();
                        }
                        else if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "DateStamp")
                        {
                            if (m_objBatesNumberControl.sysChkDateStamp.Enabled)
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysChkDateStamp.Checked.ToString();
                            else
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "false";
                            objNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysCmbDatePosition.Text.ToString();
                            objNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objBatesNumberControl.sysCmbDateFormat.Text.ToString();
                        }
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveDateFilterControlValueToXml", ex.Message);
            }
        }

        /// <summary>
        /// Writes the connection settings and rebuilds
        /// Settings.GeneralSettings.m_objExchangeUserCredentials from the same control. "EXCHANGE"
        /// and "Office365" are mapped to their "Advance" element names. The "LiveExchangeControl"
        /// node's children are matched by name: the admin name is stored as typed and the password
        /// through EnryptTextWithKey. The server and directory IPs are stored only while
        /// m_bisValidIP is set, otherwise left blank, which makes GetLiveExchangeSettings skip the
        /// entry on its next read.
        /// </summary>
        private void SaveLiveExchangeControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            FileProtection objFileProtection = new FileProtection();
            try
            {
                p_objValue.TryGetValue("LiveExchangeControl", out objControl);
                if (objControl != null)
                {
                    m_objLiveExchange = (LiveExchange)objControl;
                    if (f_TempExportType == "EXCHANGE") f_TempExportType = "ExchangeAdvance";
                    if (f_TempExportType == "Office365") f_TempExportType = "Office365Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    // Written by position, so the first child of this settings element must be the
                    // one holding the admin-credential flag.
                    objSettingsNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objLiveExchange.sysChkUseAdminCredential.Checked.ToString();
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "LiveExchangeControl")
                        {
                            // A new credentials object replaces the global one before the children
                            // are read. Fields not set below, such as the IPs when invalid or the
                            // version at index 0, keep their defaults in memory.
                            Settings.GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials();
                            if (m_objLiveExchange.sysChkUseAdminCredential.Checked)
                                Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin = new Credentials(m_objLiveExchange.sysTxtBxAdminName.Text, m_objLiveExchange.sysTxtBxAdminPass.Text);
                            if (objNode.HasChildNodes)
                            {
                                foreach (XmlNode objChild in objNode.ChildNodes)
                                {
                                    switch (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                                    {
                                        case "Admin SMTP":
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objLiveExchange.sysTxtBxAdminName.Text;
                                            break;
                                        case "Admin Password":
                                            string strEncryptedPass = objFileProtection.EnryptTextWithKey(m_objLiveExchange.sysTxtBxAdminPass.Text);
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = strEncryptedPass;
                                            break;
                                        case "Server IP":
                                            if (m_objLiveExchange.m_bisValidIP)
                                            {
                                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objLiveExchange.sysTxtServerIP.Text;
                                                Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP = m_objLiveExchange.sysTxtServerIP.Text;
                                            }
                                            else
                                            {
                                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "";
                                            }
                                            break;
                                        case "Active Directory IP":
                                            if (m_objLiveExchange.m_bisValidIP)
                                            {
                                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objLiveExchange.sysTxtActDirIP.Text;
                                                Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP = m_objLiveExchange.sysTxtActDirIP.Text;
                                            }
                                            else
                                            {
                                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "";
                                            }
                                            break;
                                        // Index 0 writes nothing, so the file keeps its earlier
                                        // version text. Any other index copies the selected text
                                        // into this child and into the first "ServerVersion"
                                        // element of the document, then maps indexes 1 to 5 onto
                                        // ExchangeVersion members in the order of the switch. A
                                        // higher index leaves the enum at its default.
                                        // GetLiveExchangeSettings must be able to parse this text
                                        // back.
                                        case "Server Version":
                                            if (m_objLiveExchange.comBxExchangeVersion.SelectedIndex == 0)
                                            {
                                                break;
                                            }
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objLiveExchange.comBxExchangeVersion.SelectedItem.ToString();
                                            // If the document has no "ServerVersion" element, the
                                            // indexer returns null and the attribute access
                                            // throws. The catch logs it, and the document is not
                                            // saved by this call.
                                            m_xmlDoc.GetElementsByTagName("ServerVersion")[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value;
                                            switch (m_objLiveExchange.comBxExchangeVersion.SelectedIndex)
                                            {
                                                case 1:
                                                    Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion = ExchangeVersion.Exchange2013;
                                                    break;
                                                case 2:
                                                    Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion = ExchangeVersion.Exchange2010_SP2;
                                                    break;
                                                case 3:
                                                    Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion = ExchangeVersion.Exchange2010_SP1;
                                                    break;
                                                case 4:
                                                    Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion = ExchangeVersion.Exchange2010;
                                                    break;
                                                case 5:
                                                    Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeVersion = ExchangeVersion.Exchange2007_SP1;
                                                    break;
                                            }
                                            break;
                                    }
                                }
                                // The subdomain-search and impersonation flags are copied from
                                // GeneralSettings, not from the control.
                                Settings.GeneralSettings.m_objExchangeUserCredentials.SearchInSubDomain = Settings.GeneralSettings.m_boolSearchInSubdomain;
                                Settings.GeneralSettings.m_objExchangeUserCredentials.UseImpersonation = Settings.GeneralSettings.m_useImpersonationExch;
                            }
                        }
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveLiveExchangeControlValueToXml", ex.Message);
            }
            finally
            {
                // The field is cleared whether the save worked or not.
                m_objLiveExchange = null;
            }
        }

        /// <summary>
        /// Writes the Office365 admin into the "Office365Advance" settings element and replaces the
        /// global Office365 credentials. The first child's value is set to "true" unconditionally.
        /// In the "Office365Control" node, "Admin SMTP" gets the name and "Admin Password" the
        /// encrypted password, and UseImpersonation is turned on only when that node has children.
        /// GetO365Settings reads the same two names back.
        /// </summary>
        private void SaveO365ControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            FileProtection objFileProtection = new FileProtection();
            try
            {
                p_objValue.TryGetValue("Office365Control", out objControl);
                if (objControl != null)
                {
                    m_objO365Control = (O365ImpersonationControl)objControl;
                    if (f_TempExportType == "Office365") f_TempExportType = "Office365Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    objSettingsNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = "true";
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Office365Control")
                        {
                            Settings.GeneralSettings.m_objO365UserCredentials = new ExchangeUserCredentials();
                            Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin = new Credentials(m_objO365Control.sysTxtAdminName.Text, m_objO365Control.sysTxtAdminPass.Text);
                            if (objNode.HasChildNodes)
                            {
                                foreach (XmlNode objChild in objNode.ChildNodes)
                                {
                                    switch (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                                    {
                                        case "Admin SMTP":
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objO365Control.sysTxtAdminName.Text;
                                            break;
                                        case "Admin Password":
                                            string strEncryptedPass = objFileProtection.EnryptTextWithKey(m_objO365Control.sysTxtAdminPass.Text);
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = strEncryptedPass;
                                            break;
                                    }
                                }
                                Settings.GeneralSettings.m_objO365UserCredentials.UseImpersonation = true;
                            }
                        }
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveLiveExchangeControlValueToXml", ex.Message);
            }
            finally
            {
                m_objLiveExchange = null;
            }
        }

        /// <summary>
        /// Writes the split setting into the "SplitPSTControl" node. With the checkbox on, it
        /// stores "true", copies the limit and unit into the children named SplitNumericValue and
        /// SplitType, and stops; with it off, it stores "False" and keeps scanning.
        /// GetSplitControlSettings reads these children by position, so their order in the file
        /// matters. The document is saved even when the dictionary has no split control.
        /// </summary>
        private void SaveSplitPSTControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("SplitPSTControl", out objControl);
                if (objControl != null)
                {
                    m_objSplitControl = (SplitControl)objControl;
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "SplitPSTControl")
                        {
                            if (m_objSplitControl.sysChkPST_Split.Checked)
                            {
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "true";
                                if (objNode.HasChildNodes)
                                {
                                    foreach (XmlNode objChild in objNode.ChildNodes)
                                    {
                                        if (objChild.Name == "SplitNumericValue")
                                        {
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objSplitControl.numericUpDownSplitLimit.Value.ToString();
                                        }
                                        else if (objChild.Name == "SplitType")
                                        {
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objSplitControl.cmbSplitType.SelectedItem.ToString();
                                        }
                                    }
                                }
                                break;
                            }
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objSplitControl.sysChkPST_Split.Checked.ToString();
                        }
                    }
                }
                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveSplitPSTControlValueToXml", ex.Message);
            }
            finally
            {
                m_objSplit = null;
            }
        }

        /// <summary>
        /// Writes page size and orientation into the "PageSettings" node that has children. The
        /// size comes from the combo's SelectedItem, and each of the Landscape and Portrait
        /// children gets its radio button's state. If nothing is selected, SelectedItem is null and
        /// ToString throws, which is logged before anything is saved. GetPageSettings later reads
        /// orientation from the first child only.
        /// </summary>
        private void SavePaperPreferenceValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("PaperPreference", out objControl);
                if (objControl != null)
                {
                    m_objPaperPreference = (PaperPreference)objControl;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "PageSettings" && objNode.HasChildNodes)
                        {
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperPreference.cmBoxPageSize.SelectedItem.ToString();
                            if (objNode.HasChildNodes)
                            {
                                foreach (XmlNode objChild in objNode.ChildNodes)
                                {
                                    if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Landscape")
                                    {
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperPreference.rdbLandscape.Checked.ToString();
                                    }
                                    else if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Portrait")
                                    {
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperPreference.rdbPortrait.Checked.ToString();
                                    }
                                }
                            }
                            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SavePaperPreferenceValueToXml", ex.Message);
            }
            finally
            {
                m_objPaperPreference = null;
            }
        }

        /// <summary>
        /// Writes the four margin boxes, as typed, into the Top, Bottom, Left and Right children of
        /// the "PaperMargin" node, matched by name. When the control flags its input as invalid,
        /// the method returns before touching the document, so the file keeps its previous margins;
        /// the finally block still runs.
        /// </summary>
        private void SavePaperMarginControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("PaperMargin", out objControl);
                if (objControl != null)
                {
                    m_objPaperMargin = (PaperMargin)objControl;
                    if (m_objPaperMargin.m_boolInvalidSettings) return;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "PaperMargin" && objNode.HasChildNodes)
                        {
                            foreach (XmlNode objChild in objNode.ChildNodes)
                            {
                                switch (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                                {
                                    case "Top":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperMargin.tbxTopMargin.Text;
                                        break;
                                    case "Bottom":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperMargin.tbxBottomMargin.Text;
                                        break;
                                    case "Left":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperMargin.tbxLeftMargin.Text;
                                        break;
                                    case "Right":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objPaperMargin.tbxRightMargin.Text;
                                        break;
                                }
                            }
                            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SavePaperMarginControlValueToXml", ex.Message);
            }
            finally
            {
                m_objPaperMargin = null;
            }
        }

        /// <summary>
        /// Writes the three version radio buttons and the merge checkbox into grandchildren 0 to 3
        /// under the first child of the settings element's first child, then saves and stops after
        /// that one child. GetVcardnSettings reads the same positions back, so the XML order is the
        /// contract between them.
        /// </summary>
        private void SaveVcardVersionControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("VCARDAdvance", out objControl);
                if (objControl != null)
                {
                    m_objVcardVersion = (VcardVersion)objControl;
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        objNode.ChildNodes[0].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objVcardVersion.rdbv2.Checked.ToString();
                        objNode.ChildNodes[0].ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objVcardVersion.rdbv3.Checked.ToString();
                        objNode.ChildNodes[0].ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objVcardVersion.rdbv4.Checked.ToString();
                        objNode.ChildNodes[0].ChildNodes[3].Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objVcardVersion.sysChkMergeVcard.Checked.ToString();
                        m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveVcardVersionControlValueToXml", ex.Message);
            }
            finally
            {
                m_objPaperMargin = null;
            }
        }

        /// <summary>
        /// Writes the category filter. The parent node's value gets the filter checkbox, and each
        /// child named Mails, Contacts, Calendars, Tasks, Journals or Notes gets "true" or "false"
        /// from its own checkbox. Children are matched by name here, but GetCategoryControlSettings
        /// reads them by position, so the file order matters. The catch also saves, writing any
        /// changes applied before the failure.
        /// </summary>
        private void SaveCategoryControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("CategoriesFilterControl", out objControl);
                if (objControl != null)
                {
                    m_objCategoryControl = (CategoryControl)objControl;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    if (f_TempExportType == "EXCHANGE") f_TempExportType = "ExchangeAdvance";
                    if (f_TempExportType == "Office365") f_TempExportType = "Office365Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "CategoriesFilterControl")
                        {
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkFilterCategories.Checked.ToString();
                            foreach (XmlNode objChild in objNode.ChildNodes)
                            {
                                switch (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                                {
                                    case "Mails":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxMail.Checked ? "true" : "false";
                                        break;
                                    case "Contacts":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxContacts.Checked ? "true" : "false";
                                        break;
                                    case "Calendars":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxCalenders.Checked ? "true" : "false";
                                        break;
                                    case "Tasks":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxTask.Checked ? "true" : "false";
                                        break;
                                    case "Journals":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxJournals.Checked ? "true" : "false";
                                        break;
                                    case "Notes":
                                        objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkBxNotes.Checked ? "true" : "false";
                                        break;
                                }
                            }
                            objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objCategoryControl.sysChkFilterCategories.Checked.ToString();
                            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveCategoryControlValueToXml", ex.Message);
                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
            }
            finally
            {
                m_objCategoryControl = null;
            }
        }

        /// <summary>
        /// Writes the date filter into the "DateFilterControl" node. With the filter on, FromDate
        /// and ToDate receive day, month and year joined by '-', without zero padding and without
        /// the time of day, and ToDate's same-dates attribute becomes "false".
        /// GetDateControlSettings splits on '-' and rebuilds a midnight date from three parts, so
        /// both methods must keep this order. With the filter off, only the value is set to
        /// "false". The catch also saves partial edits.
        /// </summary>
        private void SaveDateFilterControlValueToXml(Dictionary<string, object> p_objValue, string f_TempExportType)
        {
            object objControl;
            try
            {
                p_objValue.TryGetValue("DateFilterControl", out objControl);
                if (objControl != null)
                {
                    m_objDateFilterControl = (DateFilterControl)objControl;
                    if (f_TempExportType == "PDF" || f_TempExportType == "PRINT") f_TempExportType += "Advance";
                    if (f_TempExportType == "EXCHANGE") f_TempExportType = "ExchangeAdvance";
                    if (f_TempExportType == "Office365") f_TempExportType = "Office365Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(f_TempExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                    {
                        if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "DateFilterControl")
                        {
                            if (m_objDateFilterControl.sysCheckBoxDateFilter.Checked)
                            {
                                if (objNode.HasChildNodes)
                                {
                                    foreach (XmlNode objChild in objNode.ChildNodes)
                                    {
                                        if (objChild.Name == "FromDate")
                                        {
                                            DateTime fromDate = m_objDateFilterControl.dateTimePickerFromDate.Value;
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = fromDate.Day.ToString() + "-" + fromDate.Month.ToString() + "-" + fromDate.Year.ToString();
                                        }
                                        else if (objChild.Name == "ToDate")
                                        {
                                            objChild.Attributes[Settings.XMLDoc.m_strSameDates].Value = "false";
                                            DateTime toDate = m_objDateFilterControl.dateTimePickerToDate.Value;
                                            objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = toDate.Day.ToString() + "-" + toDate.Month.ToString() + "-" + toDate.Year.ToString();
                                        }
                                    }
                                }
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objDateFilterControl.sysCheckBoxDateFilter.Checked.ToString();
                            }
                            else
                            {
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "false";
                                break;
                            }
                        }
                    }
                    m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveDateFilterControlValueToXml", ex.Message);
                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
            }
            finally
            {
                m_objDateFilterControl = null;
            }
        }

        /// <summary>
        /// Writes the selected naming convention into the "NamingConvention" node and returns true
        /// only when the node was found and saved. The settings element is used only if its own
        /// name attribute equals the mapped export type, such as "PDFAdvance" for "PDF"; otherwise
        /// nothing is written and false is returned. An empty selection throws on ToString; the
        /// error is logged and the document is saved.
        /// </summary>
        private bool SaveNamingConventionValueToXml(Dictionary<string, object> p_objValue, string p_strExportType)
        {
            object objControl;
            bool bSaved = false;
            try
            {
                p_objValue.TryGetValue("NamingConvention", out objControl);
                if (objControl != null)
                {
                    m_objNamingControl = (NamingConvention)objControl;
                    if (p_strExportType == "PDF" || p_strExportType == "PRINT") p_strExportType += "Advance";
                    f_nodeList = m_xmlDoc.GetElementsByTagName(p_strExportType + Settings.XMLDoc.m_strAttribSetting);
                    XmlNode objSettingsNode = f_nodeList[0];
                    if (objSettingsNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == p_strExportType && objSettingsNode.HasChildNodes)
                    {
                        foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                        {
                            if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "NamingConvention")
                            {
                                objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = m_objNamingControl.cmbNamingConvention.SelectedItem.ToString();
                                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
                                bSaved = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "SaveDateFilterControlValueToXml", ex.Message);
                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
            }
            finally
            {
                m_objNamingControl = null;
            }
            return bSaved;
        }

        /// <summary>
        /// Stores f_strFileType in the "SelectedExportType" entry of the general settings element,
        /// and saves the file even if no entry matched. Every failure, including a missing document
        /// or element, is swallowed without logging.
        /// </summary>
        public void saveSelectedExportTypeInXml(string f_strFileType)
        {
            try
            {
                XmlNodeList nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strGeneralSettings + Settings.XMLDoc.m_strAttribSetting);
                XmlNode objSettingsNode = nodeList[0];
                foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "SelectedExportType")
                    {
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = f_strFileType;
                        break;
                    }
                }
                m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the flag as "True" or "False" in the general-settings entry named "UseOutlook".
        /// Unlike saveSelectedExportTypeInXml it has no try block, so a missing element throws to
        /// the caller; SaveAllExportSettings catches it.
        /// </summary>
        public void SaveUseOutlookChkBxValuetoXML(bool f_IsChkbxChecked)
        {
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strGeneralSettings + Settings.XMLDoc.m_strAttribSetting);
            XmlNode objSettingsNode = f_nodeList[0];
            if (objSettingsNode.HasChildNodes)
            {
                foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "UseOutlook")
                    {
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = f_IsChkbxChecked.ToString();
                        break;
                    }
                }
            }
            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Follows the same pattern for "SkipSystemFolder", saving the file even when no entry
        /// matched.
        /// </summary>
        public void SaveSkipSystemFolderChkBxValuetoXML(bool f_IsChkbxChecked)
        {
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strGeneralSettings + Settings.XMLDoc.m_strAttribSetting);
            XmlNode objSettingsNode = f_nodeList[0];
            if (objSettingsNode.HasChildNodes)
            {
                foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "SkipSystemFolder")
                    {
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = f_IsChkbxChecked.ToString();
                        break;
                    }
                }
            }
            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Follows the same pattern for "DestinationPath", storing the path text as given.
        /// </summary>
        public void UpdateDestinationFolderPathInXml(string p_DestinationFolderPath)
        {
            f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strGeneralSettings + Settings.XMLDoc.m_strAttribSetting);
            XmlNode objSettingsNode = f_nodeList[0];
            if (objSettingsNode.HasChildNodes)
            {
                foreach (XmlNode objNode in objSettingsNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "DestinationPath")
                    {
                        objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value = p_DestinationFolderPath;
                        break;
                    }
                }
            }
            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Records the mapping file path in the "ProvideCSV" child of the "ExportExchangeControl"
        /// node under the "EXCHANGE" settings element. The path goes into the description
        /// attribute, Settings.XMLDoc.m_strAttribDiscription, not the value attribute, which
        /// SaveIsCSVOptoinSelected uses for the on/off state.
        /// </summary>
        internal void SaveMailboxMappingCSVtoXML(string p_CSVFilePath)
        {
            XmlNodeList nodeList = m_xmlDoc.GetElementsByTagName("EXCHANGE" + Settings.XMLDoc.m_strAttribSetting);
            XmlNode objSettingsNode = nodeList[0];
            foreach (XmlNode objNode in objSettingsNode.ChildNodes)
            {
                if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ExportExchangeControl")
                {
                    foreach (XmlNode objChild in objNode)
                    {
                        if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ProvideCSV")
                        {
                            objChild.Attributes[Settings.XMLDoc.m_strAttribDiscription].Value = p_CSVFilePath;
                            break;
                        }
                    }
                    break;
                }
            }
            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Makes the two mailbox options mutually exclusive in the file. With true, "ProvideCSV"
        /// gets "true" and every other child "false"; with false, "EnterDestinationMailbox" gets
        /// "true" and every other child "false". Settings.Constant.m_IsCSVOptonSelected is set
        /// inside the child loop, so it changes only when the control node has at least one child.
        /// </summary>
        internal void SaveIsCSVOptoinSelected(bool p_bIsCSVOptionSelected)
        {
            XmlNodeList nodeList = m_xmlDoc.GetElementsByTagName("EXCHANGE" + Settings.XMLDoc.m_strAttribSetting);
            XmlNode objSettingsNode = nodeList[0];
            foreach (XmlNode objNode in objSettingsNode.ChildNodes)
            {
                if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ExportExchangeControl")
                {
                    foreach (XmlNode objChild in objNode)
                    {
                        if (p_bIsCSVOptionSelected)
                        {
                            Settings.Constant.m_IsCSVOptonSelected = true;
                            if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "ProvideCSV")
                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "true";
                            else
                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "false";
                        }
                        else
                        {
                            Settings.Constant.m_IsCSVOptonSelected = false;
                            if (objChild.Attributes[Settings.XMLDoc.m_strAttribName].Value == "EnterDestinationMailbox")
                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "true";
                            else
                                objChild.Attributes[Settings.XMLDoc.m_strAttribValue].Value = "false";
                        }
                    }
                    break;
                }
            }
            m_xmlDoc.Save(Settings.XMLDoc.m_strBasicExportSettings);
        }

        /// <summary>
        /// Entry point for the export button; it persists the general settings currently held in
        /// Settings.GeneralSettings.
        /// </summary>
        internal void ExportBtnClicked()
        {
            SaveAllExportSettings();
        }

        /// <summary>
        /// Writes the general settings one after another, and each call saves the file again. The
        /// CSV flag is written in both branches, but the CSV path only when CSV is on, so turning
        /// CSV off keeps the last path in the file. A failure in any step is swallowed and skips
        /// every later step.
        /// </summary>
        private void SaveAllExportSettings()
        {
            try
            {
                saveSelectedExportTypeInXml(Settings.GeneralSettings.m_strSelectedExportType);
                UpdateDestinationFolderPathInXml(Settings.GeneralSettings.m_strDestinationFolderPath);
                SaveSkipSystemFolderChkBxValuetoXML(Settings.GeneralSettings.m_bSkipSystemFolder);
                SaveUseOutlookChkBxValuetoXML(Settings.GeneralSettings.m_bUseOutlook);
                if (Settings.GeneralSettings.m_strExchUseCSV)
                {
                    SaveIsCSVOptoinSelected(Settings.GeneralSettings.m_strExchUseCSV);
                    SaveMailboxMappingCSVtoXML(Settings.GeneralSettings.m_strExchCSVFilePath);
                }
                else
                {
                    SaveIsCSVOptoinSelected(Settings.GeneralSettings.m_strExchUseCSV);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reloads the file before reading, so values saved to disk since this form loaded are
        /// picked up; if the file is missing, the previous document stays in use. All errors are
        /// swallowed, leaving Settings with whatever was read before the failure.
        /// </summary>
        internal void ReadAllExportSettings(Settings.ExportAs p_ExportAs)
        {
            try
            {
                LoadExportSettingsXml();
                GetAllExportSettings(p_ExportAs);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the stored settings for one export type into static Settings. EXCHANGE and
        /// Office365 read their "Advance" elements; any other type uses the enum member's name plus
        /// Settings.XMLDoc.m_strAttribSetting. The first matching element's children are dispatched
        /// by name attribute, and unknown names are ignored. Because a single try wraps the loop,
        /// the first child that throws silently ends the whole read, and later children keep their
        /// earlier Settings values.
        /// </summary>
        public void GetAllExportSettings(Settings.ExportAs p_ExportAs)
        {
            try
            {
                XmlNodeList nodeList = null;
                if (p_ExportAs == Settings.ExportAs.EXCHANGE)
                    nodeList = m_xmlDoc.GetElementsByTagName("ExchangeAdvance" + Settings.XMLDoc.m_strAttribSetting);
                else if (p_ExportAs == Settings.ExportAs.Office365)
                    nodeList = m_xmlDoc.GetElementsByTagName("Office365Advance" + Settings.XMLDoc.m_strAttribSetting);
                else
                    nodeList = m_xmlDoc.GetElementsByTagName(p_ExportAs.ToString() + Settings.XMLDoc.m_strAttribSetting);

                XmlNode objSettingsNode = nodeList[0];
                foreach (XmlNode objNode in objSettingsNode)
                {
                    switch (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value)
                    {
                        case "SplitPSTControl":
                            GetSplitControlSettings(objNode);
                            break;
                        case "DateFilterControl":
                            GetDateControlSettings(objNode);
                            break;
                        case "CategoriesFilterControl":
                            GetCategoryControlSettings(objNode);
                            break;
                        case "NamingConvention":
                            GetNamingConventionSettings(objNode);
                            break;
                        case "LiveExchangeControl":
                            GetLiveExchangeSettings(objNode);
                            break;
                        case "Office365Control":
                            GetO365Settings(objNode);
                            break;
                        case "PDFAdvance":
                            GetPDFAdvanceSettings(objNode);
                            break;
                        case "PRINTAdvance":
                            GetPDFAdvanceSettings(objNode);
                            break;
                        case "PageSettings":
                            GetPageSettings(objNode);
                            break;
                        case "PaperMargin":
                            GetPaperMarginSettings(objNode);
                            break;
                        case "VCARDAdvance":
                            GetVcardnSettings(objNode);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the Top, Bottom, Left and Right children, matched by name, into the default PDF
        /// margins as strings. Other children are ignored, and a failure stops silently.
        /// </summary>
        private void GetPaperMarginSettings(XmlNode chldNode)
        {
            try
            {
                foreach (XmlNode objNode in chldNode.ChildNodes)
                {
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Top") Settings.DefalutPDFSettings.TopMargin = objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Bottom") Settings.DefalutPDFSettings.BottomMargin = objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Left") Settings.DefalutPDFSettings.LeftMargin = objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    if (objNode.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Right") Settings.DefalutPDFSettings.RightMargin = objNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads three version flags and the single-vCard flag from grandchildren 0 to 3 of the
        /// node's first child, the positions SaveVcardVersionControlValueToXml writes. A
        /// non-boolean value makes bool.Parse throw, and the remaining flags keep their old values.
        /// </summary>
        private void GetVcardnSettings(XmlNode chldNode)
        {
            try
            {
                Settings.DefalutVcardSettings.Vcard2_1 = bool.Parse(chldNode.ChildNodes[0].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.DefalutVcardSettings.Vcard3_0 = bool.Parse(chldNode.ChildNodes[0].ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.DefalutVcardSettings.Vcard4_0 = bool.Parse(chldNode.ChildNodes[0].ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.m_ExportInToSingleVcard = bool.Parse(chldNode.ChildNodes[0].ChildNodes[3].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The node value is the paper size. Orientation is Landscape when the first child's value
        /// parses as true and Portrait otherwise, so the Landscape child must come first.
        /// </summary>
        private void GetPageSettings(XmlNode chldNode)
        {
            try
            {
                Settings.DefalutPDFSettings.PaperSize = chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                if (bool.Parse(chldNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString()))
                    Settings.DefalutPDFSettings.PaperOrientation = "Landscape";
                else
                    Settings.DefalutPDFSettings.PaperOrientation = "Portrait";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads a PDF or print block by child position. An element named PDFAdvanceSettings or
        /// PRINTAdvanceSettings uses the longer layout: 0 naming, 1 page size with orientation in
        /// its first child, 2 margins, 3 date filter, 4 Bates, 5 date stamp (read by
        /// SetBatesNumberSettings), 6 internet header, 7 categories. Any other element uses 0 page,
        /// 1 margins, 2 date filter, 3 Bates, 4 date stamp, 5 header. A missing position or bad
        /// boolean is logged and stops the rest.
        /// </summary>
        private void GetPDFAdvanceSettings(XmlNode chldNode)
        {
            try
            {
                if (chldNode.Name.Equals("PDFAdvanceSettings") || chldNode.Name.Equals("PRINTAdvanceSettings"))
                {
                    Settings.GeneralSettings.m_strNamingConvention = chldNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    Settings.DefalutPDFSettings.PaperSize = chldNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    if (bool.Parse(chldNode.ChildNodes[1].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString()))
                        Settings.DefalutPDFSettings.PaperOrientation = "Landscape";
                    else
                        Settings.DefalutPDFSettings.PaperOrientation = "Portrait";
                    Settings.GeneralSettings.m_bInternetMessageHeader = bool.Parse(chldNode.ChildNodes[6].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                    foreach (XmlNode objMargin in chldNode.ChildNodes[2].ChildNodes)
                    {
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Top") Settings.DefalutPDFSettings.TopMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Bottom") Settings.DefalutPDFSettings.BottomMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Left") Settings.DefalutPDFSettings.LeftMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Right") Settings.DefalutPDFSettings.RightMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    }
                    GetDateControlSettings(chldNode.ChildNodes[3]);
                    SetBatesNumberSettings(chldNode.ChildNodes[4]);
                    GetCategoryControlSettings(chldNode.ChildNodes[7]);
                }
                else
                {
                    Settings.DefalutPDFSettings.PaperSize = chldNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    if (bool.Parse(chldNode.ChildNodes[0].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString()))
                        Settings.DefalutPDFSettings.PaperOrientation = "Landscape";
                    else
                        Settings.DefalutPDFSettings.PaperOrientation = "Portrait";
                    Settings.GeneralSettings.m_bInternetMessageHeader = bool.Parse(chldNode.ChildNodes[5].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                    foreach (XmlNode objMargin in chldNode.ChildNodes[1].ChildNodes)
                    {
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Top") Settings.DefalutPDFSettings.TopMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Bottom") Settings.DefalutPDFSettings.BottomMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Left") Settings.DefalutPDFSettings.LeftMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                        if (objMargin.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString() == "Right") Settings.DefalutPDFSettings.RightMargin = objMargin.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                    }
                    GetDateControlSettings(chldNode.ChildNodes[2]);
                    SetBatesNumberSettings(chldNode.ChildNodes[3]);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "GetPDFAdvanceSettings", ex.Message);
            }
        }

        /// <summary>
        /// When the Bates node's value is true, fills the Bates settings from its children (0 start
        /// number, 1 position, 2 increment), then from the date-stamp sibling: index 5 under a
        /// parent named PDFAdvanceSettings, index 4 under any other parent. Position text is
        /// lower-cased, so "Top Left" maps to TopLeft; text outside the six listed positions keeps
        /// the previous position. When the value is false nothing changes. The font size is set to
        /// "2" regardless.
        /// </summary>
        private void SetBatesNumberSettings(XmlNode xmlNode)
        {
            XmlNode parentNode = xmlNode.ParentNode;
            if (bool.Parse(xmlNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString()))
            {
                Settings.DefalutPDFSettings.f_usePDFBatesNumbering = true;
                Settings.DefalutPDFSettings.f_objPDFBatesNum.BatesStartNo = xmlNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                switch (xmlNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString().ToLower())
                {
                    case "top left":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.TopLeft;
                        break;
                    case "top middle":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.TopMiddle;
                        break;
                    case "top right":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.TopRight;
                        break;
                    case "bottom left":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.BottomLeft;
                        break;
                    case "bottom middle":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.BottomMiddle;
                        break;
                    case "bottom right":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._BatesNumberPosition = Position.BottomRight;
                        break;
                }
                Settings.DefalutPDFSettings.f_objPDFBatesNum.IncrementedBy = xmlNode.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                if (parentNode.Name.Equals("PDFAdvanceSettings"))
                    xmlNode = parentNode.ChildNodes[5];
                else
                    xmlNode = parentNode.ChildNodes[4];
                Settings.DefalutPDFSettings.f_objPDFBatesNum.ChkDateTime = bool.Parse(xmlNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                switch (xmlNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString().ToLower())
                {
                    case "top left":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.TopLeft;
                        break;
                    case "top middle":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.TopMiddle;
                        break;
                    case "top right":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.TopRight;
                        break;
                    case "bottom left":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.BottomLeft;
                        break;
                    case "bottom middle":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.BottomMiddle;
                        break;
                    case "bottom right":
                        Settings.DefalutPDFSettings.f_objPDFBatesNum._DateStampPosition = Position.BottomRight;
                        break;
                }
                Settings.DefalutPDFSettings.f_objPDFBatesNum._DateTimeFormat = xmlNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();
                Settings.DefalutPDFSettings.f_objPDFBatesNum.FontSize = "2";
            }
        }

        /// <summary>
        /// Turns the "LiveExchangeControl" node into the global connection credentials. Children
        /// are collected as name-to-value pairs: a repeated name makes ToDictionary throw, and an
        /// absent one such as "Server Version" throws KeyNotFoundException, both caught by
        /// GetAllExportSettings. An empty server IP returns early and leaves earlier credentials
        /// untouched. The admin login is added only when the node value turns impersonation on,
        /// with the password passed through FileProtection.DecryptTextWithKey.
        /// </summary>
        private void GetLiveExchangeSettings(XmlNode chldNode)
        {
            Dictionary<string, string> l_dictValues = chldNode.ChildNodes.Cast<XmlNode>().ToDictionary(n => n.Attributes[Settings.XMLDoc.m_strAttribName].Value, n => n.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            if (string.IsNullOrEmpty(l_dictValues["Server IP"]))
                return;
            ExchangeUserCredentials l_objCredentials = new ExchangeUserCredentials
            {
                ExchangeServerIP = l_dictValues["Server IP"],
                ExchangeActDirIP = l_dictValues["Active Directory IP"],
                UseImpersonation = bool.Parse(chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value),
                SearchInSubDomain = Settings.GeneralSettings.m_boolSearchInSubdomain,
            };
            if (l_objCredentials.UseImpersonation)
                l_objCredentials.UserAdmin = new Credentials(l_dictValues["Admin SMTP"], new FileProtection().DecryptTextWithKey(l_dictValues["Admin Password"]));
            // Version text becomes an enum name by replacing " SP" with "_SP" and removing spaces:
            // "Name 1 SP2" becomes "Name 1_SP2" and then "Name1_SP2". Enum.Parse is case-sensitive
            // and throws on a name that is not a member. An empty value keeps the default version.
            if (l_dictValues["Server Version"].Length > 0)
                l_objCredentials.ExchangeVersion = (ExchangeVersion)Enum.Parse(typeof(ExchangeVersion), l_dictValues["Server Version"].Replace(" SP", "_SP").Replace(" ", ""));
            Settings.GeneralSettings.m_objExchangeUserCredentials = l_objCredentials;
            // The impersonation flag that sysBtnSave_Click checks for "EXCHANGE" follows the value
            // read here.
            Settings.GeneralSettings.m_useImpersonationExch = l_objCredentials.UseImpersonation;
        }

        /// <summary>The Office 365 administrator saved in Adv. Settings acts for the mailboxes (impersonation).</summary>
        private void GetO365Settings(XmlNode chldNode)
        {
            // Children are collected as name-to-value pairs, as in GetLiveExchangeSettings. An
            // empty "Admin SMTP" returns early and leaves both the Office365 credentials and
            // m_UseImpersonationO365 as they were. Otherwise impersonation is switched on
            // unconditionally, with the password passed through DecryptTextWithKey.
            Dictionary<string, string> l_dictValues = chldNode.ChildNodes.Cast<XmlNode>().ToDictionary(n => n.Attributes[Settings.XMLDoc.m_strAttribName].Value, n => n.Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            if (string.IsNullOrEmpty(l_dictValues["Admin SMTP"]))
                return;
            Settings.GeneralSettings.m_objO365UserCredentials = new ExchangeUserCredentials { UseImpersonation = true, UserAdmin = new Credentials(l_dictValues["Admin SMTP"], new FileProtection().DecryptTextWithKey(l_dictValues["Admin Password"])) };
            Settings.GeneralSettings.m_UseImpersonationO365 = true;
        }

        private void GetNamingConventionSettings(XmlNode chldNode)
        {
            try
            {
                Settings.GeneralSettings.m_strNamingConvention = chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "GetNamingConventionSettings", ex.Message);
            }
        }

        /// <summary>
        /// When the node value is "true" in any case, turns category filtering on and reads six
        /// flags by position: mails, contacts, calendars, tasks, notes, journals. bool.Parse
        /// accepts the "true" and "false" text that SaveCategoryControlValueToXml writes. When
        /// filtering is off, only m_bApplyCategories changes, and the six flags keep their earlier
        /// values.
        /// </summary>
        private void GetCategoryControlSettings(XmlNode chldNode)
        {
            if (chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToLower() == "true")
            {
                Settings.GeneralSettings.m_bApplyCategories = true;
                Settings.GeneralSettings.ExportMails = bool.Parse(chldNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.ExportContacts = bool.Parse(chldNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.ExportCalenders = bool.Parse(chldNode.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.ExportTask = bool.Parse(chldNode.ChildNodes[3].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.ExportNotes = bool.Parse(chldNode.ChildNodes[4].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                Settings.GeneralSettings.ExportJournals = bool.Parse(chldNode.ChildNodes[5].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
            }
            else
            {
                Settings.GeneralSettings.m_bApplyCategories = false;
            }
        }

        /// <summary>
        /// Sets the date-filter flag from the node value, then parses children 0 and 1 as the from
        /// and to dates. Each value is split on '-' into day, month and year, plus hour, minute and
        /// second when there are six parts, and rebuilt as DateTime(year, month, day, ...). Three
        /// parts give midnight, which matches what SaveDateFilterControlValueToXml writes. Too few
        /// parts or non-numeric text throws, and the caller's catch leaves the rest unread.
        /// </summary>
        private void GetDateControlSettings(XmlNode chldNode)
        {
            Settings.GeneralSettings.m_bApplyDateFilter = chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToLower() == "true";
            if (chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToLower() == "true")
            {
                string[] fromDateParts = chldNode.ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString().Split(new char[] { '-' });
                string[] toDateParts;
                if (fromDateParts != null)
                {
                    DateTime fromDate;
                    if (fromDateParts.Length == 6)
                        fromDate = new DateTime(int.Parse(fromDateParts[2]), int.Parse(fromDateParts[1]), int.Parse(fromDateParts[0]), int.Parse(fromDateParts[3]), int.Parse(fromDateParts[4]), int.Parse(fromDateParts[5]));
                    else
                        fromDate = new DateTime(int.Parse(fromDateParts[2]), int.Parse(fromDateParts[1]), int.Parse(fromDateParts[0]));
                    Settings.GeneralSettings.m_FromDate = fromDate;
                }
                toDateParts = chldNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString().Split(new char[] { '-' });
                if (toDateParts != null)
                {
                    DateTime toDate;
                    if (toDateParts.Length == 6)
                        toDate = new DateTime(int.Parse(toDateParts[2]), int.Parse(toDateParts[1]), int.Parse(toDateParts[0]), int.Parse(toDateParts[3]), int.Parse(toDateParts[4]), int.Parse(toDateParts[5]));
                    else
                        toDate = new DateTime(int.Parse(toDateParts[2]), int.Parse(toDateParts[1]), int.Parse(toDateParts[0]));
                    Settings.GeneralSettings.m_ToDate = toDate;
                }
            }
        }

        /// <summary>
        /// With the flag on, passes child 1 as the size unit and child 2 as the size to
        /// CalculateSplitSize. With it off, only m_bApplySplitLimit is cleared, and the stored byte
        /// limit stays.
        /// </summary>
        private void GetSplitControlSettings(XmlNode chldNode)
        {
            if (chldNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToLower() == "true")
            {
                Settings.GeneralSettings.m_bApplySplitLimit = true;
                CalculateSplitSize(chldNode.ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value, chldNode.ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            }
            else
            {
                Settings.GeneralSettings.m_bApplySplitLimit = false;
            }
        }

        /// <summary>
        /// Converts a size and unit into a byte limit minus a fixed reserve. Sizes of 100 or more,
        /// and any "MB" unit in any case, use the megabyte branch: "MB" with "500" gives 500 ×
        /// 1048576 − 102400 = 524185600. Smaller sizes with any other unit use the gigabyte branch:
        /// "GB" with "5" gives 5 × 1073741824 − 104857600 = 5263851520. "GB" with "150" takes the
        /// megabyte branch. int.Parse only accepts whole numbers, so "1.5" throws.
        /// </summary>
        private void CalculateSplitSize(string p_strSizeType, string p_strSize)
        {
            long splitLimit = 0L;
            decimal size = decimal.Round(int.Parse(p_strSize));
            if (size >= 100 || p_strSizeType.ToUpper() == "MB")
            {
                long reserve = 102400L;
                splitLimit = (long)size * 1024L * 1024L - reserve;
            }
            else
            {
                long reserve = 104857600L;
                splitLimit = (long)size * 1024L * 1024L * 1024L - reserve;
            }
            // The limit is stored only when the raw number, before unit conversion, is above zero
            // and no more than Settings.Constant.MAX_SPLIT_LIMIT. Otherwise the previous
            // m_lngPSTSplitLimit stays, so "0" changes nothing.
            if (size > decimal.Zero && size <= (decimal)Settings.Constant.MAX_SPLIT_LIMIT)
                Settings.GeneralSettings.m_lngPSTSplitLimit = splitLimit;
        }
    }
}
