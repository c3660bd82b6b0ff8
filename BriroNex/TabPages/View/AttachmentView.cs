/*
 * Shows a grid of attachments beside a preview pane. A grid passed to LoadViewDetails goes into
 * the left panel of the split container, and the nested NormalAttachmentView in the right panel
 * renders the chosen attachment. Clicking a row, or loading a new grid (which selects row 0),
 * reads the AttachmentID stored in that row, asks the AttachmentViewPresenter for the item and
 * hands the result to CallLoadView. CallLoadView moves onto the UI thread before it loads or
 * resets the preview. While the preview reports it is busy the grid is disabled, so only one
 * attachment loads at a time. Most methods catch exceptions and log them through
 * MainUserControl.LogError rather than rethrowing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalneVan.Widgets.SysDataGridViewHolder;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools;
using static GalneVan.Widgets.BriroNex.MessageClass;
using TORTEZA.SysMVPCommon;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class AttachmentView : ViewUserControl
    {
        #region Variables...
        /// <summary>
        /// Replaced in the constructor with the runtime type name, so a subclass logs under its own
        /// name.
        /// </summary>
        private string CLASS_NAME = "AttachmentView";
        /// <summary>
        /// The grid handed in by LoadViewDetails. It is null until then and after DisposeMembers,
        /// which is why OnLanguageChanged checks it before touching columns.
        /// </summary>
        private SysDataGridView m_objAttachGridView = null;
        private IContainer components = null;
        /// <summary>
        /// Panel1 hosts the attachment grid and Panel2 the preview. The container is kept hidden
        /// whenever there is nothing to show.
        /// </summary>
        internal NonFlickerSplitContainer m_nonFlickerSplitContainer;
        /// <summary>
        /// Preview control placed in Panel2. Its processing and file-created events are wired in
        /// InitializeComponent.
        /// </summary>
        private NormalAttachmentView NormalAttachmentViewObj;
        #endregion

        #region Constructor...
        public AttachmentView()
        {
            try
            {
                CLASS_NAME = Convert.ToString(GetType().Name);
                InitializeComponent();
                // Fills the host so the split container, itself docked Fill, takes the whole tab
                // area.
                Dock = DockStyle.Fill;
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exObj);
            }
        }
        #endregion

        #region Protected Methods...
        /// <summary>
        /// This Function Creates the Presenter Object...
        /// </summary>
        protected override void createPresenter()
        {
            try
            {

                // The base class keeps this in ObjViewPresenter, and GetAttachmentObjForPrev casts
                // it back to AttachmentViewPresenter, so it must stay that type.
                ObjViewPresenter = new Presenter.AttachmentViewPresenter();

            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exObj);
            }
        }

        #endregion

        #region Internal Methods...

        internal override void ResetControl()
        {
            // The method name stays empty, so errors here are logged without one.
            string strMethodName = "";
            try
            {
                base.ResetControl();
                // Hides grid and preview together until LoadViewDetails supplies a new grid.
                this.m_nonFlickerSplitContainer.Visible = false;
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }
        /// <summary>
        /// To load attachments...
        /// </summary>
        internal override bool LoadViewDetails(Object p_viewDetails)
        {
            bool blRetVal = false;
            try
            {
                // Set No Preview...
                SetNoPreviewImage();

                // A null argument means nothing to show. The whole split container is hidden, and
                // any earlier grid stays in Panel1, unseen.
                if (p_viewDetails == null)
                {
                    m_nonFlickerSplitContainer.Visible = false;
                }
                else
                {
                    // The argument must be a SysDataGridView. Any other type throws
                    // InvalidCastException, which the catch below logs.
                    m_objAttachGridView = (SysDataGridView)p_viewDetails;
                    m_objAttachGridView.Dock = System.Windows.Forms.DockStyle.Fill;
                    m_objAttachGridView.BorderStyle = BorderStyle.None;
                    // Pins the icon column narrow and lets the name column take the spare width.
                    // Both columns must exist in the grid or the indexer throws.
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.ATTACHMENT_ICON].Width = 15;
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.ATTACHMENT_NAME].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    // Locks every column's width so users cannot drag columns out of this layout.
                    for (int intCount = 0; intCount < m_objAttachGridView.Columns.Count; intCount++)
                    {
                        m_objAttachGridView.Columns[intCount].Resizable = DataGridViewTriState.False;
                    }

                    // Each cell click routes through GetAttachmentObjForPrev to refresh the
                    // preview.
                    m_objAttachGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(m_objAttachGridView_CellClick);
                    // Removes any earlier grid so Panel1 holds only the current one.
                    m_nonFlickerSplitContainer.Panel1.Controls.Clear();
                    m_nonFlickerSplitContainer.Panel1.Controls.Add(m_objAttachGridView);
                    m_nonFlickerSplitContainer.Visible = true;
                    // Pumps pending messages so the panel is laid out and painted before the first
                    // preview loads.
                    Application.DoEvents();
                    // Selects the first row in code (row 0, column 0, null sender), so the first
                    // attachment is previewed without a click.
                    GetAttachmentObjForPrev(null, new System.Windows.Forms.DataGridViewCellEventArgs(0, 0));
                    this.Enabled = true; //Added for bug 20198
                    // Each cell's tooltip is its own value as text, supplied by the handler below.
                    m_objAttachGridView.ShowCellToolTips = true;
                    m_objAttachGridView.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(m_objAttachGridView_CellToolTipTextNeeded);
                }
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exObj);
            }
            finally
            {
            }
            return blRetVal;
        }
        private void m_objAttachGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Column headers (row -1) and row headers (column -1) get no tooltip. Convert.ToString
            // turns a null cell value into an empty string.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            { e.ToolTipText = Convert.ToString(m_objAttachGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value); }
        }
        internal override void OnLanguageChanged()
        {
            string strMethodName = string.Empty;
            try
            {
                if (m_objAttachGridView != null)
                {
                    // Only these four headers are relabelled; other columns keep their text.
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.SOURCE_FILE_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME;
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.ATTACHMENT_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME;
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.MAIL_SUBJECT].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT;
                    m_objAttachGridView.Columns[constants.AttachmentsDTCols.ATTACHMENT_SIZE].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE;
                }//Some null value issue in Subissues preview grid (Rework Requests).
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exObj);
            }
            finally
            {
                strMethodName = null;
            }
        }

        /// <summary>
        /// Forwards an item request to m_OnRequestItem and returns null if that call throws.
        /// </summary>
        private object AttachmentView_OnRequestItem(object p_itemID)
        {
            string strProcedureName = "AttachmentView_OnRequestItem";
            object objRetItem = null;
            try
            {
                //Changes for Bugs 20007,20008
                objRetItem = (object)m_OnRequestItem((object)p_itemID);                
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strProcedureName, exObj);
            }
            return objRetItem;
        }
        #endregion

        #region Events...

        //Bug 20155 this event is called only when user has clicked on any cell
        private void m_objAttachGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            string strMethodName = "m_objAttachGridView_CellClick";
            try
            {
                GetAttachmentObjForPrev(sender, e);
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }
        /// <summary>
        /// Get Attachment Object For Preview...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="p_e"></param>
        internal void GetAttachmentObjForPrev(Object sender, DataGridViewCellEventArgs p_e)
        {
            // Looks up the row's AttachmentID, fetches the item through the presenter, and then
            // either previews it or empties the grid depending on where the attachment belongs.
            TORTEZA.SysMessagingItems.AttachmentID objAttachmentID = null;
            Presenter.AttachmentViewPresenter objPresenterObj = null;
            Object objRetObject = null;
            try
            {
                //Added for the defect#17342
                if (-1 == p_e.RowIndex)
                    return;
                // Header clicks arrive with RowIndex -1 and return early above. Any other index
                // must name an existing row.
                DataGridViewRow objDGVRow = m_objAttachGridView.Rows[p_e.RowIndex];
                // This column holds the AttachmentID object itself, not text.
                objAttachmentID = (TORTEZA.SysMessagingItems.AttachmentID)objDGVRow.Cells[constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value;
                objPresenterObj = (Presenter.AttachmentViewPresenter)ObjViewPresenter;
                // Without an id no item is fetched, and objRetObject stays null.
                if (null != objAttachmentID)
                {
                    //Added for Bug 20475
                    objRetObject = objPresenterObj.GetItems(objAttachmentID);                    
                }
                //Added to resolve bug 15849
                if (null != objAttachmentID.m_objItemID && objAttachmentID.m_objItemID.m_objFolderID.m_strFolderID == SelriVel.UI.MailPreview.CommanMessageClasss.SelectedFolderID)
                {
                    // The attachment's item lies in the folder currently selected in the mail
                    // preview, so it is shown. If the presenter returned null, the preview is
                    // reset instead.
                    CallLoadView(objRetObject);
                }
                else if (objAttachmentID.m_objItemID == null && objAttachmentID.m_strAttachmentID.Contains("Attachment")) //Added to check for attchments in the open conversation window. whose mail id is null
                {
                    // There is no parent item id, but the id string contains "Attachment". Such an
                    // attachment comes from an open conversation window and is previewed.
                    CallLoadView(objRetObject);
                }
                else
                {
                    // Any other attachment belongs to a different folder, so the grid is emptied
                    // instead of showing its rows.
                    m_objAttachGridView.Rows.Clear();
                    Application.DoEvents();
                    return;
                }
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "m_objBgWorkerFilePreviewThread_DoWork", exObj);
            }
            finally
            {
                objAttachmentID = null;
            }
        }

        //Defect #20007, 20008 BGWorker Modification
        internal delegate void OnLoadAttachPreview(object p_itemID);

        /// <summary>
        /// May run on a worker thread. The delegate declared above lets it call itself again on the
        /// UI thread.
        /// </summary>
        internal void CallLoadView(Object p_objItem)
        {
            string strMethodName = "CallLoadView";
            TORTEZA.SysMessagingItems.Attachment objAttach = null;
            try
            {
                ///**Defect#19940 and 20007,20008**/
                if (this.InvokeRequired)
                {
                    // Invoke blocks until the UI-thread call finishes. Returning afterwards stops
                    // the body from running a second time off the UI thread.
                    this.Invoke(new OnLoadAttachPreview(CallLoadView), new object[] { p_objItem });
                    return;
                }
                ///**End**/
                ///**Defect#20233**/
                if (p_objItem != null)
                {
                    // A non-null item must be an Attachment. A null item clears the preview
                    // instead.
                    objAttach =(TORTEZA.SysMessagingItems.Attachment)p_objItem;
                    this.NormalAttachmentViewObj.LoadView(objAttach);
                }
                else
                {
                    this.NormalAttachmentViewObj.ResetControl();
                }
                ///**End**/
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }

        private void NormalAttachmentViewObj_OnHideProcessing()
        {
            string strMethodName = "NormalAttachmentViewObj_OnHideProcessing";
            try
            {
                // Drops the busy indicator before the grid accepts clicks again.
                m_HideProcessing();
                //enabling the grid again once the attachment has loaded
                m_objAttachGridView.Enabled = true;
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }

        private void NormalAttachmentViewObj_OnShowProcessing()
        {
            string strMethodName = "NormalAttachmentViewObj_OnShowProcessing";
            try
            {
                m_ShowProcessing();
                //disabling this so the user cannot choose another attachment while one attachment is loading
                m_objAttachGridView.Enabled = false;
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }

        private void NormalAttachmentViewObj_OnFileCreated(string p_filePath)
        {
            string strMethodName = "NormalAttachmentViewObj_OnFileCreated";
            try
            {
                // Forwards the path unchanged to ObjViewPresenter_OnFileCreated.
                ObjViewPresenter_OnFileCreated(p_filePath);
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exObj);
            }
        }
        #endregion


        #region  Dispose the Object Members
        /// <summary>
        /// Dispose the object members 
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Each member is set to null after disposal, so a second call skips it.
                if (m_objAttachGridView != null)
                {
                    m_objAttachGridView.Dispose();
                    m_objAttachGridView = null;
                }
                if (m_nonFlickerSplitContainer != null)
                {
                    m_nonFlickerSplitContainer.Dispose();
                    m_nonFlickerSplitContainer = null;
                }
                if (NormalAttachmentViewObj != null)
                {
                    NormalAttachmentViewObj.Dispose();
                    NormalAttachmentViewObj = null;
                }
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", exObj);
            }
        }

        //Defect #12563
        protected override void Dispose(bool disposing)
        {
            // Designer components are released first, then the grid, the split container and the
            // preview. DisposeMembers runs even when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", exObj);
            }
            base.Dispose(disposing);
        }
        #endregion  Dispose the Object Members

        #region Component Designer generated code
        /// <summary>
        /// Builds the hidden split container with the preview in Panel2 and wires the preview's
        /// three events. Panel1 stays empty until LoadViewDetails adds the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_nonFlickerSplitContainer = new GalneVan.Tools.NonFlickerSplitContainer();
            this.NormalAttachmentViewObj = new NormalAttachmentView();
            ((System.ComponentModel.ISupportInitialize)(this.m_nonFlickerSplitContainer)).BeginInit();
            this.m_nonFlickerSplitContainer.Panel2.SuspendLayout();
            this.m_nonFlickerSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nonFlickerSplitContainer
            // 
            this.m_nonFlickerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nonFlickerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_nonFlickerSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.m_nonFlickerSplitContainer.Name = "m_nonFlickerSplitContainer";
            // 
            // m_nonFlickerSplitContainer.Panel2
            // 
            this.m_nonFlickerSplitContainer.Panel2.Controls.Add(this.NormalAttachmentViewObj);
            this.m_nonFlickerSplitContainer.Size = new System.Drawing.Size(600, 300);
            this.m_nonFlickerSplitContainer.SplitterDistance = 300;
            this.m_nonFlickerSplitContainer.TabIndex = 0;
            this.m_nonFlickerSplitContainer.Visible = false;
            // 
            // NormalAttachmentViewObj
            // 
            this.NormalAttachmentViewObj.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.NormalAttachmentViewObj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.NormalAttachmentViewObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NormalAttachmentViewObj.IsDisplayed = false;
            this.NormalAttachmentViewObj.IsViewAlreadyLoaded = false;
            this.NormalAttachmentViewObj.Location = new System.Drawing.Point(0, 0);
            this.NormalAttachmentViewObj.Margin = new System.Windows.Forms.Padding(0);
            this.NormalAttachmentViewObj.Name = "NormalAttachmentViewObj";
            this.NormalAttachmentViewObj.Size = new System.Drawing.Size(25, 0);
            this.NormalAttachmentViewObj.TabIndex = 0;
            this.NormalAttachmentViewObj.ViewContainer = null;
            this.NormalAttachmentViewObj.ViewParent = null;
            this.NormalAttachmentViewObj.OnShowProcessing += new ViewUserControl.ShowProcessing(this.NormalAttachmentViewObj_OnShowProcessing);
            this.NormalAttachmentViewObj.OnHideProcessing += new ViewUserControl.HideProcessing(this.NormalAttachmentViewObj_OnHideProcessing);
            this.NormalAttachmentViewObj.OnFileCreated += new ViewUserControl.FileCreated(this.NormalAttachmentViewObj_OnFileCreated);
            // 
            // AttachmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_nonFlickerSplitContainer);
            this.Name = "AttachmentView";
            this.Size = new System.Drawing.Size(0, 0);
            this.m_nonFlickerSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_nonFlickerSplitContainer)).EndInit();
            this.m_nonFlickerSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
