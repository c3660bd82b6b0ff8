/*
 * Shows one mail message in an embedded MailControl preview: LoadViewDetails takes a
 * NormalMailViewDetails object and feeds its headers, body, attachments and tags into the control,
 * hiding the control when given null. The constructor wires the control's attachment-data, preview
 * and tag-description callbacks to handlers that forward to the NormalMailViewPresenter made in
 * createPresenter, so those requests only get an answer once a presenter exists. Each method
 * catches its errors and writes them through MainUserControl.LogError instead of throwing, so
 * callers see a false, null or empty result rather than an exception. ResetControl and Dispose
 * hide, clear and release the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORTEZA.MailExaminerCommon;
using SysMessagingItems;
using GalneVan.Utility;
using TORTEZA.SysMessagingItems;
using SelriVel.UI.MailPreview;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    #region Methods

    internal class NormalMailView : ViewUserControl
    {
        #region DataMembers
        
        /// <summary>
        /// Source name passed to every LogError call in this class.
        /// </summary>
        private readonly string CLASS_NAME = "NormalMailView";
        private bool m_visiblityOfBCC = true;
        
        #endregion
        public NormalMailView()
        {
            try
            {
                // InitializeComponent must run first: it creates m_mailControl, which every
                // following line configures.
                InitializeComponent();

                // This starting tag-list setting comes from SysPreviewTabControl, but
                // LoadViewDetails overwrites it from MessageClass.ShowTagListInContrl on each
                // non-null load.
                this.m_mailControl.ShowTagListInControl = SysPreviewTabControl.ShowTagList;
                this.m_mailControl.AttachmentTheme = MailControl.AttachmentUITheme.DisplayInLabel;
                this.m_mailControl.ShowAttachmentPreviewInControl = MailControl.PreviewAttachmentInControl.InSeperatePanel;
                this.m_mailControl.ShowAttachmentPreview = MailControl.PreviewAttachment.OnSelectedIndexChange;
                // The attachment-data, tag-description and preview handlers wired here each
                // forward to the presenter, and give back null or an empty result when there is
                // none.
                this.m_mailControl.EventGetSelectedAttachmentData += new SelriVel.UI.MailPreview.MailControl.GetAttachmentData(MailControl_EventGetSelectedAttachmentData);
                this.m_mailControl.EventGetTagDescription += new MailControl.GetTagDescription(MailControl_EventGetTagDescription);
                //Set Attachment view event.
                this.m_mailControl.EventGetPreviewData -= new MailControl.GetPreviewAttacmentData(MailControl_EventGetPreviewData);
                // Removing the handler just before adding it keeps a single subscription, so the
                // preview callback cannot run twice if this wiring is repeated.
                this.m_mailControl.EventGetPreviewData += new MailControl.GetPreviewAttacmentData(MailControl_EventGetPreviewData);
                this.m_mailControl.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the view is still constructed, possibly with
                // the control only partly configured.
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Write-only pass-through to the control's BCC header visibility; the value is ignored
        /// while the control is null.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {
                if (m_mailControl != null )
                {
                    this.m_mailControl.Visiblity_MailHeaderBCC = value;
                }
            }
        }

        //Get attachement data using attachemnet selected tag
        private byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            try
            {
                // Without a presenter the request falls through to return null; with one, the tag
                // object is handed on unchanged and the presenter's byte array is returned as is.
                if (ObjViewPresenter != null)
                    return ((ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetSelectedAttachmentData(p_selectedAttachmentTag));
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "==> MailControl_EventGetSelectedAttachmentData ", ex);
            }
            finally
            {
                p_selectedAttachmentTag = null;
            }
            return null;
        }

        //Get attachement  using attachemnet selected tag for preview attachment
        private Event_Attachment_ReturnParams MailControl_EventGetPreviewData(Event_Attachment_InputParams p_selectedAttachmentTag)
        {
            Event_Attachment_ReturnParams return_value = null;
            Attachment wAttachment = null;
            try
            {
                // The result object is created before the lookup, so a missing presenter or any
                // exception still yields a non-null result whose _PreviewObject is left unset.
                return_value = new Event_Attachment_ReturnParams();
                if (ObjViewPresenter != null)
                {
                    // Only the _SelectedAttachmentTag of the input is passed on; the presenter's
                    // answer is cast to Attachment and its EmbeddedMessage becomes the preview
                    // object, and a null answer or another type throws and is logged below.
                    wAttachment = (Attachment)(ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetPreviewData((Object)p_selectedAttachmentTag._SelectedAttachmentTag);
                    return_value._PreviewObject = wAttachment.EmbeddedMessage;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " ==> MailControl_EventGetPreviewData ", ex);
            }
            return return_value;
        }

        private Dictionary<string, string> MailControl_EventGetTagDescription(string TagName, Object MailID)
        {
            try
            {
                // Returns the presenter's tag-name to description map for this tag and mail id;
                // null when there is no presenter or the call throws.
                if (ObjViewPresenter != null)
                    return (ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetTagDescription(TagName, MailID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
            return null;
        }

        protected override void createPresenter()
        {
            // The event handlers cast ObjViewPresenter to NormalMailViewPresenter, so this type
            // must stay in step with them.
            ObjViewPresenter = new NormalMailViewPresenter();
        }

        /// <summary>
        /// Signature SetVisibility uses to re-invoke itself on the UI thread.
        /// </summary>
        internal delegate void delegate_Visibility(bool obj);

        private void SetVisibility(bool pstatus)
        {
            try
            {
                // When called from a non-UI thread, the call is marshalled with a blocking Invoke;
                // the re-entered call then sees InvokeRequired false and sets Visible directly.
                if (this.InvokeRequired)
                    this.Invoke(new delegate_Visibility(SetVisibility), new object[] { pstatus });
                else
                    m_mailControl.Visible = pstatus;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetVisibility", ex);
            }
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool return_value = false;
            NormalMailViewDetails wNormalMailViewDetails = null;
            try
            {
                // Runs before the null check, so it happens on every load, including empty ones.
                SetNoPreviewImage();

                //Nothing found to show. Please return without any showing.
                if (p_viewDetails == null)
                {
                    // Null input hides the mail control and returns false.
                    SetVisibility(false);
                    return return_value;
                }

                // Clearing the control first keeps the previous mail's headers, attachments and
                // tags from piling up with the new ones.
                m_mailControl.ResetMailControl();
                m_mailControl.ShowTagListInControl = MessageClass.ShowTagListInContrl;
                SetVisibility(true);

                // The preview folder and supported extensions are static on MailControl and are
                // filled from MessageClass only while still unset, so later loads keep whatever is
                // already there.
                if (string.IsNullOrEmpty(MailControl.m_strPreViewFolderPath))
                {
                    MailControl.m_strPreViewFolderPath = MessageClass.str_AppFilePreviewPath;
                }

                if (MailControl.m_objSupportedExtention == null)
                {
                    MailControl.m_objSupportedExtention = MessageClass.m_objSupportedPrevieFileExtention;
                }

                // An argument of any other type throws here; the outer catch logs it and false is
                // returned.
                wNormalMailViewDetails = (NormalMailViewDetails)p_viewDetails;
                if (wNormalMailViewDetails.HeaderDetailsList != null)
                {
                    foreach (NormalMailViewDetails.MailHeaderDetails wMailHeaderDetails in wNormalMailViewDetails.HeaderDetailsList)
                    {
                        // Each header is added in its own try, so one bad entry is logged and
                        // skipped while the rest still load.
                        try
                        {
                            m_mailControl.AddValue(wMailHeaderDetails.Attribute, wMailHeaderDetails.Value, wMailHeaderDetails.HighlightTokensArray);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: HeaderDetailsList", ex);
                        }
                    }
                }

                try
                {
                    if (wNormalMailViewDetails.Body != null)
                    {
                        // ASCII bodies use the overload without body type or highlight tokens;
                        // every other body type passes both.
                        switch (wNormalMailViewDetails.Body.BodyType)
                        {
                            case MailControl.BodyType.ASCII:
                                m_mailControl.AddBody(wNormalMailViewDetails.Body.Value);
                                break;
                            default:
                                m_mailControl.AddBody(wNormalMailViewDetails.Body.Value, wNormalMailViewDetails.Body.BodyType, wNormalMailViewDetails.Body.HighlightTokensArray);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "LoadViewDetails, Adding Body", ex);
                }

                if (wNormalMailViewDetails.AttachmentDetailsList != null)
                {
                    // Each attachment is added with its name, Tag object and highlight settings,
                    // in its own try like the headers.
                    foreach (NormalMailViewDetails.AttachmentDetails wAttachmentDetails in wNormalMailViewDetails.AttachmentDetailsList)
                    {
                        try
                        {
                            m_mailControl.AddAttachment(wAttachmentDetails.AttachmentName,wAttachmentDetails.Tag, wAttachmentDetails.IsHighlighted, wAttachmentDetails.HighlightColor);
                            
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: AttachmentDetailsList", ex);
                        }
                    }
                }
                //Add Tags If Show Tag List is true;
                if (MessageClass.ShowTagListInContrl)
                {
                    // Tags are added only when MessageClass enables the tag list and the list
                    // exists, together with the mail id.
                    if (wNormalMailViewDetails.m_List != null)
                        m_mailControl.AddTags(wNormalMailViewDetails.m_List, wNormalMailViewDetails.m_objMailID);
                }

                // True even if some headers, the body or attachments failed and were only logged.
                return_value = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
                wNormalMailViewDetails = null;
            }
            return return_value;
        }

        internal override void OnLanguageChanged()
        {
            string parameter = string.Empty;
            try
            {
                // Passes the language currently selected in ResourceMapper on to the mail control.
                m_mailControl.OnLanguageChanged(ResourceMapper.SelectedLanguage);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally
            {
                parameter = null;
            }
        }

        internal override void ResetControl()
        {
            try
            {
                // Hides the control before clearing it, then lets the base class reset its own
                // state.
                this.m_mailControl.Visible = false;
                this.m_mailControl.ResetMailControl();
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        #region Dispose

        protected void DisposeMembers()
        {
            try
            {
                if (m_mailControl != null)
                    m_mailControl.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                // Wrapped so a failure there is logged and base.Dispose still runs.
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_mailControl = new SelriVel.UI.MailPreview.MailControl();
            this.SuspendLayout();
            // 
            // m_mailControl
            // 
            this.m_mailControl.AttachmentTheme = SelriVel.UI.MailPreview.MailControl.AttachmentUITheme.DisplayInLabel;
            this.m_mailControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.m_mailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailControl.Location = new System.Drawing.Point(0, 0);
            this.m_mailControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailControl.Name = "m_mailControl";
            this.m_mailControl.ShowAttachmentPreview = SelriVel.UI.MailPreview.MailControl.PreviewAttachment.OnSelectedIndexChange;
            this.m_mailControl.ShowAttachmentPreviewInControl = SelriVel.UI.MailPreview.MailControl.PreviewAttachmentInControl.InSeperatePanel;
            this.m_mailControl.ShowTagListInControl = false;
            this.m_mailControl.Size = new System.Drawing.Size(0, 0);
            this.m_mailControl.TabIndex = 0;
            this.m_mailControl.Visiblity_MailHeaderBCC = true;
            // 
            // NormalMailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_mailControl);
            this.Name = "NormalMailView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }
        #endregion
        #region DataMembers
        
        /// <summary>
        /// Designer container, disposed only when Dispose is called with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created by InitializeComponent; fills the view and carries all the mail content.
        /// </summary>
        private MailControl m_mailControl;
        
        #endregion
    }
    #endregion
}
