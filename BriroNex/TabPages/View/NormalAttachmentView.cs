/*
 * Previews an email attachment inside the tab, choosing among three paths by what LoadViewDetails
 * receives. An Attachment object is handed as an in-memory object to a fresh MainPreviewControl. A
 * PreviewAttachmentsDetails marked as PDF goes to the designer-created SysPDFPreview, and any
 * other PreviewAttachmentsDetails is opened from its file path by a fresh MainPreviewControl. The
 * MainPreviewControl is disposed and rebuilt on each load, while the PDF viewer is reused and only
 * shown or hidden. Helper methods also close Excel workbooks opened from the preview folder, end
 * windowless Excel processes, and register a DLL with regsvr32.
 */
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SysMVPCommon;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.Reflection;
using TORTEZA.SysMessagingItems;
using PreviewHandlers;
using PreviewHandlers.Interfaces;
using System.Diagnostics;
using TORTEZA.Log;
using TORTEZA.MailMessage;
using SysLogger;
using MailExaminer.UserControls;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class NormalAttachmentView : ViewUserControl
    {
        private string CLASS_NAME;
        private NormalAttachmentViewPresenter m_objPresenter;
        /// <summary>
        /// Created anew on every non-PDF load and disposed before the next one, so it is null
        /// before the first load and after a reset.
        /// </summary>
        private MainPreviewControl m_PreviewHandler = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Built once in InitializeComponent and kept for the control's lifetime; loads only toggle
        /// its visibility and swap its file inputs.
        /// </summary>
        private SysPDFPreview m_sysPDFPreview;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalAttachmentView()
        {
            CLASS_NAME = "NormalAttachmentView";
            try
            {
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion Constructor

        /// <summary>
        /// Create Presenter object related to View
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new NormalAttachmentViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// LoadViewDetails Method is used to Fill Data into the Control
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool b_blnFlag = false;
            PreviewAttachmentsDetails l_attachmentDetails = null;
            Attachment l_attachmentDetails1 = null;
            try
            {
                SetNoPreviewImage();

                // Anything that is not an Attachment is cast to PreviewAttachmentsDetails. A null
                // input leaves both locals null and falls to the final else. Any other type throws
                // on the cast, which is logged and returns false.
                if (p_viewDetails is Attachment)
                {
                    l_attachmentDetails1 = (Attachment)p_viewDetails;
                }
                else
                {
                    l_attachmentDetails = (PreviewAttachmentsDetails)p_viewDetails;
                }

                if (l_attachmentDetails != null || l_attachmentDetails1 != null)
                {
                    // Taken whenever an Attachment was passed; its embedded message, which may
                    // itself be null, is what gets previewed, with no file path.
                    if ((l_attachmentDetails1 != null && l_attachmentDetails1.EmbeddedMessage != null) ||
                        (l_attachmentDetails1 != null))
                    {
                        m_sysPDFPreview.Visible = false;
                        if (m_PreviewHandler != null)
                            m_PreviewHandler.Visible = false;
                        PreviewParam l_preview = new PreviewParam();
                        l_preview.m_Preview_object = l_attachmentDetails1.EmbeddedMessage;
                        l_preview.m_Preview_path = null;

                        // The extension falls back in order: the attachment's Extension, then the
                        // extension of FileName, then .eml. For example, an empty Extension with
                        // FileName report.msg gives .msg, and neither gives .eml.
                        if (!String.IsNullOrEmpty(l_attachmentDetails1.Extension))
                        {
                            l_preview.m_preview_extension = l_attachmentDetails1.Extension;
                        }
                        else if (!String.IsNullOrEmpty(Path.GetExtension(l_attachmentDetails1.FileName)))
                        {
                            l_preview.m_preview_extension = Path.GetExtension(l_attachmentDetails1.FileName);
                        }
                        else
                        {
                            l_preview.m_preview_extension = ".eml";
                        }

                        // The handler is never reused; the old one is disposed before a new one is
                        // created, docked and shown.
                        if (m_PreviewHandler != null)
                        {
                            m_PreviewHandler.Dispose();
                            m_PreviewHandler = null;
                        }

                        m_PreviewHandler = new MainPreviewControl();
                        this.Controls.Add(m_PreviewHandler);
                        m_PreviewHandler.Dock = DockStyle.Fill;
                        m_PreviewHandler.Visible = true;
                        m_PreviewHandler.ResetText();

                        // The handler's own result becomes the method's result; on false both
                        // viewers are hidden so no stale preview remains.
                        b_blnFlag = m_PreviewHandler.Preview_Object(l_preview);
                        if (!b_blnFlag)
                        {
                            if (m_PreviewHandler != null)
                                m_PreviewHandler.Visible = false;
                            m_sysPDFPreview.Visible = false;
                        }
                    }
                    else
                    {
                        if (l_attachmentDetails.IsPDFFile)
                        {
                            // Any open MainPreviewControl is taken out of Controls and disposed
                            // first so it cannot sit over the PDF viewer.
                            Remove_axFramerOfficePreview();

                            m_sysPDFPreview.FullPath = l_attachmentDetails.FilePath;
                            m_sysPDFPreview.PreviewFolderPath = MessageClass.str_AppFilePreviewPath;
                            m_sysPDFPreview.FileByteArray = l_attachmentDetails.AttachmentFileByteArray;
                            try
                            {
                                // Writes the bytes to FilePath only when a path and bytes are both
                                // given and no file exists there yet, so an existing file is never
                                // overwritten; a failed write is logged and the PDF viewer is
                                // still shown.
                                if (!string.IsNullOrEmpty(l_attachmentDetails.FilePath) && l_attachmentDetails.AttachmentFileByteArray != null && !File.Exists(l_attachmentDetails.FilePath))
                                {
                                    File.WriteAllBytes(l_attachmentDetails.FilePath, l_attachmentDetails.AttachmentFileByteArray);
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails=> Creating file failed", ex);
                            }

                            // b_blnFlag is not set on this path, so the method returns false even
                            // when the PDF viewer is shown.
                            m_sysPDFPreview.Visible = true;
                            if (m_PreviewHandler != null)
                                m_PreviewHandler.Visible = false;
                        }
                        else
                        {
                            Remove_axFramerOfficePreview();
                            m_sysPDFPreview.Visible = false;
                            try
                            {
                                if (m_PreviewHandler != null)
                                {
                                    m_PreviewHandler.Dispose();
                                    m_PreviewHandler = null;
                                }

                                m_PreviewHandler = new MainPreviewControl();
                                this.Controls.Add(m_PreviewHandler);
                                m_PreviewHandler.Dock = DockStyle.Fill;
                                m_PreviewHandler.Visible = true;
                                m_PreviewHandler.ResetText();

                                // Unlike the Attachment path, this previews from disk by FilePath;
                                // exceptions here are logged inside this branch, so the outer
                                // catch is not reached.
                                b_blnFlag = m_PreviewHandler.Preview_File(l_attachmentDetails.FilePath);

                                if (!b_blnFlag)
                                {
                                    if (m_PreviewHandler != null)
                                        m_PreviewHandler.Visible = false;
                                    m_sysPDFPreview.Visible = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the input was null: both viewers are hidden and false is
                    // returned.
                    if (m_PreviewHandler != null)
                        m_PreviewHandler.Visible = false;
                    m_sysPDFPreview.Visible = false;

                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                l_attachmentDetails = null;
            }

            return b_blnFlag;
        }

        #region To_open_other_than_html_normal_attchment_view
        /// <summary>
        /// Sets Enabled back to true when a WebBrowser raises DocumentCompleted.
        /// </summary>
        void m_webBrowserControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.Enabled = true;
        }
        /// <summary>
        /// Detaches the current MainPreviewControl from Controls before disposing it and nulls the
        /// field. Only COMException is caught here, so other failures propagate to the caller's
        /// catch.
        /// </summary>
        void Remove_axFramerOfficePreview()
        {
            try
            {
                if (m_PreviewHandler != null)
                {
                    if (this.Controls.Contains(m_PreviewHandler))
                        this.Controls.Remove(m_PreviewHandler);
                    m_PreviewHandler.Dispose();
                    m_PreviewHandler = null;
                }
            }
            catch (COMException ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Remove_axFramerOfficePreview", ex);
            }
        }


        public Microsoft.Office.Interop.Excel.Application TryGetExistingExcelApplication()
        {
            try
            {
                // GetActiveObject returns the running Excel instance registered with COM and
                // throws COMException when none is running, which becomes null here.
                object xl = Marshal.GetActiveObject("Excel.Application");
                return (Microsoft.Office.Interop.Excel.Application)xl;
            }
            catch (COMException)
            {
                return null;
            }
        }

        public void KillExcelOpenedWorkBook()
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application l_existingExcelApp = TryGetExistingExcelApplication();

                if (l_existingExcelApp != null)
                {
                    object missing = System.Reflection.Missing.Value;

                    Microsoft.Office.Interop.Excel.Workbooks workbooks = l_existingExcelApp.Workbooks;

                    System.GC.Collect();

                    foreach (Microsoft.Office.Interop.Excel.Workbook xlBook in workbooks)
                    {
                        String l_str_fullName = xlBook.FullName;

                        // A workbook's folder is its FullName up to the last backslash; for
                        // example, X:\Prev\a.xlsx gives X:\Prev. This is compared by exact,
                        // case-sensitive equality with str_AppFilePreviewPath, so a trailing
                        // separator on either side prevents a match. Names without a backslash are
                        // skipped.
                        int l_int_separatorIndex = l_str_fullName.LastIndexOf("\\");
                        if (l_int_separatorIndex < 0)
                            continue;

                        String l_str_fileName = l_str_fullName.Substring(0, l_int_separatorIndex);

                        if (l_str_fileName.Equals(MessageClass.str_AppFilePreviewPath))
                        {
                            // Closes with SaveChanges true; the other two arguments are passed as
                            // Missing.
                            xlBook.Close(true, missing, missing);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "KillExcelOpenedWorkBook", ex);
                // Any failure while enumerating or closing workbooks falls back to ending Excel
                // processes that have no main window.
                KillExcelInstanceIfWorkBookZFailure();
            }
        }

        public void KillExcelInstanceIfWorkBookZFailure()
        {
            try
            {
                System.Diagnostics.Process[] p_excelProcesses = System.Diagnostics.Process.GetProcesses();

                foreach (System.Diagnostics.Process p in p_excelProcesses)
                {
                    // Matches by the exact process name EXCEL and a zero MainWindowHandle, so
                    // Excel instances with a window are left running; every other match is killed.
                    if (p.ProcessName.ToString().Equals("EXCEL") && p.MainWindowHandle == IntPtr.Zero)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowAttachmentPreview", ex);
            }
        }
        #endregion
        /// <summary>
        /// Method to Reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The handler is hidden, then removed and disposed; the PDF viewer is only hidden
                // because it is reused on the next load.
                if (m_PreviewHandler != null)
                {
                    m_PreviewHandler.Visible = false;
                    Remove_axFramerOfficePreview();
                }

                if (m_sysPDFPreview != null)
                    m_sysPDFPreview.Visible = false;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// Regsvr32 DLL 
        /// </summary>
        internal void Registar_Dll(string filePath)
        {
            try
            {
                // The path is wrapped in double quotes on the command line, so a path containing a
                // quote is rejected outright; a null path still runs with empty quotes.
                if (filePath != null && filePath.IndexOf('"') >= 0)
                    return;

                // /s runs regsvr32 without its message boxes.
                string Arg = "/s \"" + filePath + "\"";

                Process Process1 = new Process();
                Process1.StartInfo.FileName = "regsvr32.exe";
                Process1.StartInfo.Arguments = Arg;
                Process1.StartInfo.UseShellExecute = false;
                Process1.StartInfo.CreateNoWindow = true;
                Process1.StartInfo.RedirectStandardOutput = true;
                Process1.Start();
                // Blocks the calling thread until regsvr32 exits. Any exception, including a
                // failed start, is caught and ignored, and nothing reports the outcome.
                Process1.WaitForExit();
                Process1.Close();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This method is used to Dispose Member controls
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // The PDF viewer field is nulled after disposal, while m_PreviewHandler keeps its
                // reference.
                if (m_sysPDFPreview != null) m_sysPDFPreview.Dispose();
                m_sysPDFPreview = null;

                if (m_PreviewHandler != null)
                    m_PreviewHandler.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal; DisposeMembers and the base
            // Dispose run on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalAttachmentView));
            this.m_sysPDFPreview = new MailExaminer.UserControls.SysPDFPreview();
            this.SuspendLayout();
            this.m_sysPDFPreview.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_sysPDFPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sysPDFPreview.BackgroundImage")));
            this.m_sysPDFPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_sysPDFPreview.CurrentViewedPage = 1;
            this.m_sysPDFPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysPDFPreview.FileByteArray = null;
            this.m_sysPDFPreview.FullPath = "";
            this.m_sysPDFPreview.Location = new System.Drawing.Point(0, 0);
            this.m_sysPDFPreview.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysPDFPreview.Name = "m_sysPDFPreview";
            this.m_sysPDFPreview.NumberOfPages = 0;
            this.m_sysPDFPreview.PreviewFilePath = "";
            this.m_sysPDFPreview.PreviewFolderPath = null;
            this.m_sysPDFPreview.Size = new System.Drawing.Size(0, 0);
            this.m_sysPDFPreview.TabIndex = 3;
            this.m_sysPDFPreview.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_sysPDFPreview);
            this.Name = "NormalAttachmentView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}
