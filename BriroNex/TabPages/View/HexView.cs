/*
 * Displays a file's bytes in a SysHexViewer; the view is tied to a HexViewPresenter.
 * LoadViewDetails takes a file path, checks that the file exists and opens it in the viewer, while
 * ResetControl only hides the viewer. Errors, including the one raised for a missing file, are
 * logged and swallowed, so callers learn of a failure only when LoadViewDetails returns false.
 */
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using PrinoVex.Gadgets;
using System;
using System.IO;
using System.Windows.Forms;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class HexView : ViewUserControl
    {
        #region Class Methods and Events
        private string CLASS_NAME = "HexView";
        #endregion

        #region Constructor
        public HexView()
        {
            try
            {
                CLASS_NAME = Convert.ToString(GetType().Name);
                InitializeComponent();
                Dock = DockStyle.Fill;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }
        #endregion

        #region abstract class implementations

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new HexViewPresenter();

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exc);
            }
        }

        #endregion

        #region Load the class methods and events that are dependant on the Presenter 
        /// <summary>
        /// The argument is a file path. File.Exists is false for a null, empty or invalid path, so
        /// each of these takes the error branch.
        /// </summary>
        internal override bool LoadViewDetails(object p_filePath)
        {
            bool blnRes = false;
            string strFilePath;
            try
            {
                SetNoPreviewImage();

                strFilePath = Convert.ToString(p_filePath);
                if (File.Exists(strFilePath))
                {
                    m_sysHexViewer.Visible = true;
                    // The viewer is made visible before OpenFile, so if opening throws, it stays
                    // visible while the method returns false.
                    m_sysHexViewer.OpenFile(strFilePath);
                    blnRes = true;
                }
                else
                {
                    // Thrown only to be caught just below: the missing path is logged with its
                    // value, and the method returns false.
                    throw new Exception("File does not exists at location:'" + p_filePath + "'");

                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exc);
            }
            finally
            {
                p_filePath = null;
                strFilePath = null;
            }
            return blnRes;
        }

        /// <summary>
        /// Only hides the viewer; it does not clear or close what was opened.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                m_sysHexViewer.Visible = false;
                base.ResetControl();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exc);
            }
        }

        #endregion

        #region Dispose
        protected void DisposeMembers()
        {
            try
            {
                if (m_sysHexViewer != null)
                    m_sysHexViewer.Dispose();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true, and the hex viewer in
            // both cases; viewer errors are logged, so base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", exc);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
