/*
 * Builds an export options form whose settings come from a basic export settings XML file. Each
 * constructor runs the designer setup and then init, which loads that file into m_xmlDoc, reads
 * the header, footer and UI visibility settings, collects the visible export types into
 * m_dictExportTypes and fills the export grid from m_lstExportType. Errors while reading the XML
 * are logged or discarded, not thrown out of the constructors.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Logger;
using GalneVan;
using Commonfunctions;
using ExportOptions;
using Search;
using SysLocal;
using System.Linq;
using SysMessagingItems.BusinessLogic;
using ManageExchangeCredentials;
using ExportModule.UserControls;
using System.Security.Cryptography;
using ADExchangeManager;

namespace ExportModule
{
    public partial class ExportOptionView : Form
    {
        public ExportOptionView(bool p_showTreeView, TreeView p_treeView)
        {
            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        public ExportOptionView(DataGridView p_DataGridFileMapping)
        {
            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        public ExportOptionView(TreeView p_TreeView, DataGridView p_DataGridFileMapping)
        {
            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        /// <summary>
        /// Fill listview to find the available supported export types from Settings/BasicExportSettings.xml file
        /// </summary>
        private void FillListViewWithSupportedExportTypes()
        {
            readSupportedExportTypesFromXml();
        }

        /// <summary>
        /// read the available supported export types from Settings/BasicExportSettings.xml file
        /// </summary>
        private void readSupportedExportTypesFromXml()
        {
            try
            {
                // Each element with the export type tag is scanned, and each of its child nodes
                // describes one export format.
                f_nodeList = m_xmlDoc.GetElementsByTagName(Settings.XMLDoc.m_strExportType);
                if (f_nodeList != null && f_nodeList.Count > 0)
                {
                    foreach (XmlNode ex_node in f_nodeList)
                    {
                        if (ex_node.HasChildNodes)
                        {
                            foreach (XmlNode node in ex_node)
                            {
                                // A child is listed only if its visibility attribute reads true in
                                // any letter case, such as "True". A child without this attribute
                                // causes an exception, which ends the whole scan at the catch
                                // below.
                                if (node.Attributes[Settings.XMLDoc.m_strVisibility].Value.ToString().ToLower() == "true")
                                {
                                    // IntPtr.Size is 8 in a 64-bit process, so the nsf type is
                                    // offered only to 32-bit processes.
                                    if ((node.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString().ToLower() == "nsf") && (IntPtr.Size == 8))
                                    {
                                        continue;
                                    }
                                    // The name attribute is the key and the description attribute
                                    // is the value.
                                    m_dictExportTypes.Add(node.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString(), node.Attributes[Settings.XMLDoc.m_strAttribDiscription].Value.ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Types added before the failure stay in the collection.
                m_objLogFile.LogError("ExportOptionView", "readSupportedExportTypesFromXml", ex.Message);
            }
        }

        /// <summary>
        /// to load the initial properties of the ExportOptionView form
        /// </summary>
        private void init()
        {
            // Any exception here is discarded without logging, so the remaining steps are skipped
            // but the form still opens.
            try
            {
                // This must run first because the export type scan reads from the document it
                // loads.
                setPropertiesFromXML();
                FillListViewWithSupportedExportTypes();
                LoadExportGridView(m_lstExportType);
            }
            catch (Exception Ex)
            {

            }
        }

        #region Methods
        #region Load settings from XML
        internal void setPropertiesFromXML()
        {
            if (System.IO.File.Exists(Settings.XMLDoc.m_strBasicExportSettings) == true)
            {
                System.IO.FileInfo fileInfo = new FileInfo(Settings.XMLDoc.m_strBasicExportSettings);
                // Setting the attributes to Normal clears read-only or hidden flags before the
                // file is loaded.
                fileInfo.Attributes = FileAttributes.Normal;
                m_xmlDoc = new XmlDocument();
                m_xmlDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
                ReadHeaderPropertiesFromXml();
                ReadFooterPropertiesFromXml();
                SetUIVisibility();
            }
            else
            {
                // m_xmlDoc is not assigned here, so header, footer and visibility settings stay
                // unread.
                m_objLogFile.LogError("ExportOptionView", "setPropertiesFromXML", "BasicExportSettings.xml is not present");
            }
        }
        #endregion
        #endregion
    }
}
