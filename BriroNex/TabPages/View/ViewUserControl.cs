/*
 * A WinForms base view that connects a presenter to the control hosting it. It forwards each
 * presenter request (highlight tokens, highlighted HTML, item lookups, tag descriptions, created
 * files, non-HTML bodies, per-field tokens) to one of its own public events. A request with no
 * subscriber, or whose handler throws and is caught, yields null. Loading runs in this order:
 * LoadView shows processing and calls the presenter's GetViewDetails; the presenter raises
 * OnLoadViewDetails; this view's handler moves onto the UI thread, calls the overridable
 * LoadViewDetails, and hides processing. Subclasses supply the presenter through createPresenter,
 * which the constructor calls. Assigning ObjViewPresenter moves the event subscriptions from the
 * old presenter to the new one, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Common.SysDataGridView.Columns;
using GalneVan.Common.SysDataGridView;
using GalneVan.Common.SysDataGridView.Columns.DataGridViewControlItems;
using CoreDataTree.UI.MailPreview;
using CoreDataTree.Tools;
using System.Reflection;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class ViewUserControl : MVPUserControlView
    {
        #region Members
        /// <summary>
        /// Tag passed to MainUserControl.LogError. The constructor sets it to the runtime type
        /// name, so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Backing field for ObjViewPresenter. Assign through the property, not directly, so the
        /// presenter's events are unhooked and rehooked.
        /// </summary>
        private Presenter.ViewPresenter m_objViewPresenter;
        /// <summary>
        /// Set true by m_ShowProcessing and false by m_HideProcessing, but only when the matching
        /// event has a subscriber. With no subscriber it stays false.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Cleared by ResetControl. Nothing in this class sets it to true; only the public property
        /// does.
        /// </summary>
        private bool isViewAlreadyLoaded;
        #endregion

        #region ShowProcessingEvents
        public delegate void ShowProcessing();
        /// <summary>
        /// Raised by m_ShowProcessing just before the presenter is asked for view details.
        /// </summary>
        public event ShowProcessing OnShowProcessing;
        #endregion
        #region HideProcessingEvents
        public delegate void HideProcessing();
        /// <summary>
        /// Raised by m_HideProcessing after LoadViewDetails finishes or throws.
        /// </summary>
        public event HideProcessing OnHideProcessing;
        #endregion
        #region OnGetHighlightTokensEvent
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        /// <summary>
        /// The host supplies the highlight tokens. They are returned both to the presenter and to
        /// callers of GetHighlightToken.
        /// </summary>
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;
        #endregion
        #region OnGetMailImportanceDTevent
        public delegate DataTable GetMailImportanceDTDelegate();
        public event GetMailImportanceDTDelegate OnGetMailImportanceDT;
        #endregion
        #region OnGetHighlightedHtmlBodyevent
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        /// <summary>
        /// The host returns the highlighted version of the given HTML body. With no subscriber the
        /// presenter gets null, not the original body.
        /// </summary>
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;
        #endregion
        #region OnFileCreatedEvent
        public delegate void FileCreated(string p_filePath);
        public event FileCreated OnFileCreated;
        #endregion
        #region OnRequitItemEvent
        public delegate object RequestItem(object p_itemID);
        /// <summary>
        /// The host resolves an item ID to an item object, answering the presenter through
        /// m_OnRequestItem.
        /// </summary>
        public event RequestItem OnRequestItem;
        #endregion
        #region OnRequestTagDescriptionEvent
        public delegate Dictionary<string, string> RequestTagDescription(string TagName, object p_itemID);
        /// <summary>
        /// The host returns descriptions for a tag of the given item, answering the presenter
        /// through m_OnRequestTagDescription.
        /// </summary>
        public event RequestTagDescription OnRequestTagDescription;
        #endregion
        #region OnNonHtmlBodyFoundEvent
        public delegate void NonHtmlBodyFound(string p_body);
        /// <summary>
        /// Receives bodies that the presenter reports through its OnNonHtmlBodyFound event.
        /// </summary>
        public event NonHtmlBodyFound onNonHtmlBodyFound;
        #endregion
        #region onGetHighlightingTokesForFieldEvent
        public delegate HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);
        /// <summary>
        /// The host returns tokens for one field name and value. Unlike the other forwarded
        /// requests, exceptions from this handler are not caught here.
        /// </summary>
        public event GetHighlightingTokesForField onGetHighlightingTokesForField;
        #endregion
        /// <summary>
        /// Matches the signature of ObjViewPresenter_OnLoadViewDetails so that method can re-invoke
        /// itself through Control.Invoke.
        /// </summary>
        internal delegate bool delegate_LoadView(object p_viewDetails);


        #region Properties
        internal Presenter.ViewPresenter ObjViewPresenter
        {
            get { return m_objViewPresenter; }
            // The old presenter is unhooked before the field changes, because
            // RegisterEvents_Presenter reads ObjViewPresenter. Unhooking after the assignment
            // would act on the new presenter. Assigning the same presenter again unhooks then
            // rehooks it, so its handlers are not doubled. Assigning null leaves no subscriptions.
            set
            {
                string METHOD_NAME = MethodBase.GetCurrentMethod().Name;
                try
                {
                    if (m_objViewPresenter != null)
                    {
                        RegisterEvents_Presenter(false);
                        m_objViewPresenter = null;
                    }
                    m_objViewPresenter = value;
                    if (m_objViewPresenter != null)
                    {
                        RegisterEvents_Presenter(true);
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
                }
            }
        }
        internal bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        public bool IsViewAlreadyLoaded
        {
            get { return isViewAlreadyLoaded; }
            set { isViewAlreadyLoaded = value; }
        }
        #endregion
        /// <summary>
        /// CLASS_NAME gets a literal value before the try block so an early failure is still logged
        /// under a name. createPresenter is a virtual call made from this constructor. An override
        /// therefore runs before the body of the derived constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ViewUserControl()
        {
            CLASS_NAME = "ViewUserControl";
            isBusy = false;
            isViewAlreadyLoaded = false;
            try
            {
                CLASS_NAME = Convert.ToString(GetType().Name);

                // This call is required by the designer.
                InitializeComponent();

                // Fills the parent after the designer layout is applied.
                this.Dock = System.Windows.Forms.DockStyle.Fill;
                // Add any initialization after the InitializeComponent() call.

                createPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// The default does nothing, so ObjViewPresenter stays null and LoadView does nothing.
        /// Overrides are expected to assign ObjViewPresenter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual void createPresenter()
        {
            //Default Implementation
        }


        //View Implementation Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual bool LoadViewDetails(object p_viewDetails)
        {
            //Default Implementaion
            return false;
        }
        /// <summary>
        /// Chooses the background image by MessageClass.IsSatrtImage. The chosen image is cached on
        /// MessageClass as StartImage or PreviewImage, so later controls reuse it instead of
        /// reading the file again. Once an image is cached, it replaces only an empty background,
        /// or in preview mode the start image, so any other background is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SetNoPreviewImage()
        {
            const string METHOD_NAME = "SetNoPreviewImage";
            try
            {
                if (MessageClass.IsSatrtImage)
                {
                    // An in-memory home-page image takes priority over the home-page file path.
                    if (MessageClass.bit_Image_HomePage != null)
                    {
                        if (MessageClass.StartImage == null)
                        {
                            MessageClass.StartImage = MessageClass.bit_Image_HomePage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            this.BackgroundImage = MessageClass.bit_Image_HomePage;
                        }
                        else
                        {
                            if (this.BackgroundImage == null)
                            {
                                this.BackgroundImage = MessageClass.StartImage;
                                this.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                        }
                    }
                    else if (!String.IsNullOrEmpty(MessageClass.str_Image_HomePageFilePath))
                    {
                        if (MessageClass.StartImage == null)
                        {
                            // Image.FromFile throws if the file is missing or unreadable. The
                            // catch below logs it and the background stays unchanged.
                            MessageClass.StartImage = System.Drawing.Image.FromFile(MessageClass.str_Image_HomePageFilePath);

                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            this.BackgroundImage = MessageClass.StartImage;
                        }
                        else
                        {
                            if (this.BackgroundImage == null)
                            {
                                this.BackgroundImage = MessageClass.StartImage;
                                this.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                        }
                    }
                }
                else
                {
                    // Preview mode does nothing when no preview file path is configured.
                    if (!String.IsNullOrEmpty(MessageClass.str_Image_NoPreviewAvailableFilePath))
                    {
                        if (MessageClass.PreviewImage == null)
                        {
                            MessageClass.PreviewImage = System.Drawing.Image.FromFile(MessageClass.str_Image_NoPreviewAvailableFilePath);

                            this.BackgroundImageLayout = ImageLayout.Stretch;
                            this.BackgroundImage = MessageClass.PreviewImage;
                        }
                        else
                        {
                            // Letting the start image be replaced means a control that showed the
                            // start image switches to the preview image when this runs with
                            // IsSatrtImage false.
                            if ((this.BackgroundImage == null) || (this.BackgroundImage.Equals(MessageClass.StartImage)))
                            {
                                this.BackgroundImage = MessageClass.PreviewImage;
                                this.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                        }
                    }

                }
            }

            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_objectToView"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void LoadView(object p_objectToView)
        {
            const string METHOD_NAME = "LoadView";
            try
            {
                // Does nothing when no presenter has been assigned.
                if (ObjViewPresenter != null)
                {
                    // Processing is shown here but hidden only in
                    // ObjViewPresenter_OnLoadViewDetails. That happens only when the presenter
                    // raises OnLoadViewDetails in response to GetViewDetails.
                    m_ShowProcessing();
                    ObjViewPresenter.GetViewDetails(p_objectToView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Hook for subclasses. The base version does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual void OnLanguageChanged()
        {
            const string METHOD_NAME = "OnLanguageChanged";
            try
            {
                //Default Implementation
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Overrides should call this base version so the loaded flag is cleared and the next load
        /// is not treated as already done.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual void ResetControl()
        {
            const string METHOD_NAME = "ResetControl";
            try
            {
                isViewAlreadyLoaded = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Returns null when nobody subscribes. With several subscribers, the result of the last
        /// one is returned, as with any multicast delegate. Unlike
        /// ObjViewPresenter_OnGetHighlightTokens, exceptions here reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public Dictionary<string, HighlightTokens[]> GetHighlightToken()
        {
            Dictionary<string, HighlightTokens[]> highlightTokensList = null;
            if (OnGetHighlightTokens != null)
            {
                highlightTokensList = OnGetHighlightTokens();
            }
            return highlightTokensList;
        }
        /// <summary>
        /// ObjViewPresenter must be non-null when this runs. The add and remove branches must list
        /// the same eight handler pairs; a handler added to only one branch would leak or never
        /// detach. The presenter's OnNonHtmlBodyFound maps to ObjViewPresenter_OnRTFBodyFound, and
        /// OnRequestGetTagDescription maps to ObjViewPresenter_OnRequestTagDescription.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            if (p_register)
            {
                ObjViewPresenter.OnLoadViewDetails += ObjViewPresenter_OnLoadViewDetails;
                ObjViewPresenter.OnGetHighlightedHtmlBody += ObjViewPresenter_OnGetHighlightedHtmlBody;
                ObjViewPresenter.OnGetHighlightTokens += ObjViewPresenter_OnGetHighlightTokens;
                ObjViewPresenter.OnFileCreated += ObjViewPresenter_OnFileCreated;
                ObjViewPresenter.OnRequestItem += ObjViewPresenter_OnRequestItem;
                ObjViewPresenter.OnNonHtmlBodyFound += ObjViewPresenter_OnRTFBodyFound;
                ObjViewPresenter.onGetHighlightingTokesForField += ObjViewPresenter_onGetHighlightingTokesForField;
                ObjViewPresenter.OnRequestGetTagDescription += ObjViewPresenter_OnRequestTagDescription;
            }
            else
            {
                ObjViewPresenter.OnLoadViewDetails -= ObjViewPresenter_OnLoadViewDetails;
                ObjViewPresenter.OnGetHighlightedHtmlBody -= ObjViewPresenter_OnGetHighlightedHtmlBody;
                ObjViewPresenter.OnGetHighlightTokens -= ObjViewPresenter_OnGetHighlightTokens;
                ObjViewPresenter.OnFileCreated -= ObjViewPresenter_OnFileCreated;
                ObjViewPresenter.OnRequestItem -= ObjViewPresenter_OnRequestItem;
                ObjViewPresenter.OnNonHtmlBodyFound -= ObjViewPresenter_OnRTFBodyFound;
                ObjViewPresenter.onGetHighlightingTokesForField -= ObjViewPresenter_onGetHighlightingTokesForField;
                ObjViewPresenter.OnRequestGetTagDescription -= ObjViewPresenter_OnRequestTagDescription;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private HighlightTokens[] ObjViewPresenter_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            // With no subscriber the presenter receives null tokens for the field.
            if (onGetHighlightingTokesForField != null)
            {
                return onGetHighlightingTokesForField(FieldName, FieldValue);
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_body"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ObjViewPresenter_OnRTFBodyFound(string p_body)
        {
            // Passes the body through unchanged. Nothing happens without a subscriber.
            if (onNonHtmlBodyFound != null)
            {
                onNonHtmlBodyFound(p_body);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_viewDetails"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected bool ObjViewPresenter_OnLoadViewDetails(object p_viewDetails)
        {
            // The presenter may raise its load event from a worker thread, so this handler must
            // move onto the UI thread before touching the control.
            const string METHOD_NAME = "ObjViewPresenter_OnLoadViewDetails";
            try
            {
                // Invoke runs this same method on the UI thread and waits for it. That inner call
                // loads the view and hides processing, but its result is discarded, so the
                // presenter receives false from this calling thread.
                if (InvokeRequired)
                {
                    Invoke(new delegate_LoadView(ObjViewPresenter_OnLoadViewDetails), new object[] { p_viewDetails });
                    return false;
                }
                // The finally block hides processing even when LoadViewDetails throws. The
                // exception then reaches the outer catch, is logged, and false is returned.
                try
                {
                    return LoadViewDetails(p_viewDetails);
                }
                finally
                {
                    m_HideProcessing();
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            return false;
        }
        /// <summary>
        /// Called from Dispose. The presenter is unhooked here, and assigning null through the
        /// property then runs the setter's unhook step again before it clears the field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected void DisposeMembers()
        {
            const string METHOD_NAME = "  DisposeMembers";
            try
            {
                if (ObjViewPresenter != null)
                    RegisterEvents_Presenter(false);

                ObjViewPresenter = null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_itemID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private object ObjViewPresenter_OnRequestItem(object p_itemID)
        {
            const string METHOD_NAME = "ObjViewPresenter_OnRequestItem";
            try
            {
                // Goes through the virtual m_OnRequestItem so a subclass can answer itself instead
                // of raising OnRequestItem. Any failure returns null to the presenter.
                return m_OnRequestItem(p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private Dictionary<string, string> ObjViewPresenter_OnRequestTagDescription(string TagName, object p_itemID)
        {
            const string METHOD_NAME = "ObjViewPresenter_OnRequestTagDescription";
            try
            {
                // Goes through the virtual m_OnRequestTagDescription so a subclass can override
                // the lookup. Any failure returns null to the presenter.
                return m_OnRequestTagDescription(TagName, p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected Dictionary<string, HighlightTokens[]> ObjViewPresenter_OnGetHighlightTokens()
        {
            const string METHOD_NAME = "ObjViewPresenter_OnGetHighlightTokens";
            try
            {
                // Same result as GetHighlightToken, except a throwing handler is logged and null
                // is returned instead of the exception reaching the presenter.
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_HtmlBody"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected string ObjViewPresenter_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            const string METHOD_NAME = "ObjViewPresenter_OnGetHighlightedHtmlBody";
            try
            {
                // A throwing handler is logged and yields null, the same as having no handler.
                if (OnGetHighlightedHtmlBody != null)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_filePath"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected void ObjViewPresenter_OnFileCreated(string p_filePath)
        {
            const string METHOD_NAME = "ObjViewPresenter_OnFileCreated";
            try
            {
                // Exceptions from the host's handler are logged rather than passed back to the
                // presenter.
                if (OnFileCreated != null)
                {
                    OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_filePath = null;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_itemID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual object m_OnRequestItem(object p_itemID)
        {
            const string METHOD_NAME = "m_OnRequestItem";
            try
            {
                // The default answer comes from the OnRequestItem event, or null without a
                // subscriber.
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Default lookup for tag descriptions: raises OnRequestTagDescription, or returns null
        /// without a subscriber or on error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual Dictionary<string, string> m_OnRequestTagDescription(string TagName, object p_itemID)
        {
            const string METHOD_NAME = "m_OnRequestTagDescription";
            try
            {
                if (OnRequestTagDescription != null)
                {
                    return OnRequestTagDescription(TagName, p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual void m_ShowProcessing()
        {
            const string METHOD_NAME = "m_ShowProcessing";
            try
            {
                // IsBusy is set true only when a handler exists, so a view with no processing
                // handler never reports busy.
                if (OnShowProcessing != null)
                {
                    IsBusy = true;
                    OnShowProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual void m_HideProcessing()
        {
            const string METHOD_NAME = "m_HideProcessing";
            try
            {
                // Mirrors m_ShowProcessing: IsBusy is cleared only when a hide handler exists.
                if (OnHideProcessing != null)
                {
                    IsBusy = false;
                    OnHideProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose. DisposeMembers below
            // runs whether disposing is true or false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                // Detaches from the presenter so its events no longer reference this control.
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " Dispose", ex);
            }
            base.Dispose(disposing);
        }

        #region Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ViewUserControl";
            this.ResumeLayout(false);
        }
        #endregion


    }
}
