/*
 * Lists a mail's reviewers and their votes in a read-only, virtual-mode grid. The constructor
 * builds the grid and then has a MailImportancePresenter add a text column for reviewer names and
 * an image column for votes, keyed by the ColumnNames constants. LoadViewDetails fetches no data
 * itself. It raises GetMailImportanceDTEvent with the mail's unique ID and binds the returned
 * DataTable, so a handler must be attached before a load can fill the grid. The language, reset
 * and RowsAdded handlers send themselves through Invoke when called from another thread. Errors
 * are logged, not thrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using Logger;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class MailImportanceView : ViewUserControl
    {
        /// <summary>
        /// Fixed column keys used both to create the columns and to look them up later. Header text
        /// is fetched separately from ResourceFetcher, so it can follow the language while these
        /// keys stay the same.
        /// </summary>
        private class ColumnNames
        {
            public const string REVIEWER_NAME = "ReviewerName";
            public const string VOTES = "Votes";
        }

        /// <summary>
        /// The handler gets the mail's unique ID and returns the table that is bound to the grid.
        /// </summary>
        internal delegate DataTable GetMailImportanceDTDelegate(object p_MailID);

        /// <summary>
        /// Logger used by the constructor, createPresenter, LoadViewDetails and
        /// AddColumnsToDataGridView. The other methods log through MainUserControl.LogError.
        /// </summary>
        private ExceptionLogger m_objLogFile;
        /// <summary>
        /// Kept only for building the grid columns. This is a separate instance from the
        /// ObjViewPresenter that createPresenter assigns.
        /// </summary>
        private MailImportancePresenter m_objMailImportancePresenter;
        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridView_MailImportance;

        internal event GetMailImportanceDTDelegate GetMailImportanceDTEvent;

        public MailImportanceView()
        {
            m_objLogFile = new ExceptionLogger("MailImportance");
            m_objMailImportancePresenter = null;

            try
            {

                // InitializeComponent must run first because it creates the grid, and the
                // presenter must exist before the columns are added. If either step throws, the
                // error is logged and the grid is left without columns.
                InitializeComponent();
                m_objMailImportancePresenter = new MailImportancePresenter();
                AddColumnsToDataGridView(ref sysDataGridView_MailImportance);

            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("MailImportance", "MailImportance", exp);
            }
        }

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MailImportancePresenter();
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("MailImportance", "createPresenter", exp);
            }
        }

        override internal bool LoadViewDetails(object p_viewDetails)
        {
            bool result = false;

            try
            {

                // A null item is logged and yields false. A non-null item with no handler attached
                // also yields false, but nothing is logged.
                if (p_viewDetails != null)
                {
                        if (GetMailImportanceDTEvent != null)
                        {
                            // Casts the item to Mail. Any other type throws InvalidCastException,
                            // which is caught and logged, and the method returns false.
                            DataTable dtMailReviewers = GetMailImportanceDTEvent(((Mail)p_viewDetails).m_objMail_ID.GetUniqueID());
                            sysDataGridView_MailImportance.SetVirtualDataSource(dtMailReviewers);
                            result = true;
                        }
                }
                else
                {
                    m_objLogFile.LogError("MailImportance", "LoadViewDetails", "p_viewDetails is null.");
                }

            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("MailImportance", "LoadViewDetails", exp);
            }
            return result;
        }

        /// <summary>
        /// Adds the reviewer column as text and the votes column as an image column. Each pairs a
        /// ColumnNames key with the header text from ResourceFetcher, the same pairs that
        /// OnLanguageChanged refreshes.
        /// </summary>
        private void AddColumnsToDataGridView(ref SysDataGridView p_SysDataGridView)
        {
            try
            {

                m_objMailImportancePresenter.AddColumnsToDataGridView(ColumnNames.REVIEWER_NAME, ResourceFetcher.MailImportanceGridColDispNames.REVIEWER_NAME, true, MailImportancePresenter.ColumnType.TextBox, ref sysDataGridView_MailImportance);
                m_objMailImportancePresenter.AddColumnsToDataGridView(ColumnNames.VOTES, ResourceFetcher.MailImportanceGridColDispNames.VOTES, true, MailImportancePresenter.ColumnType.Image, ref sysDataGridView_MailImportance);

            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("MailImportance", "AddColumnsToDataGridView", exp);
            }
        }

        /// <summary>
        /// Delegate Type to refresh the UI elements
        /// </summary>
        private delegate void NoParamDelegate();

        /// <summary>
        /// Refresh the controls after the language change
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                // Marshals onto the control's thread, where the repeated call runs the else
                // branch.
                if (this.InvokeRequired)
                {
                    Invoke(new NoParamDelegate(OnLanguageChanged));
                }
                else
                {
                    // sets the properties of datagridview with selected language.
                    this.sysDataGridView_MailImportance.Columns[ColumnNames.REVIEWER_NAME].HeaderText = ResourceFetcher.MailImportanceGridColDispNames.REVIEWER_NAME;
                    // A column missing by name gives null here, so setting HeaderText throws; the
                    // catch below logs it.
                    this.sysDataGridView_MailImportance.Columns[ColumnNames.VOTES].HeaderText = ResourceFetcher.MailImportanceGridColDispNames.VOTES;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("MailImportance", "OnLanguageChanged", exp);
            }
        }

        /// <summary>
        /// Reset view controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Same Invoke pattern: the call is repeated on the control's thread.
                    Invoke(new NoParamDelegate(ResetControl));
                }
                else
                {
                    //Sets no of rows to zero i.e. empty grid.
                    this.sysDataGridView_MailImportance.Rows.Clear();
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("MailImportance", "ResetControl", exp);
            }
        }

        private delegate void DataGridViewRowAddedDelegate(object sender, DataGridViewRowsAddedEventArgs e);
        /// <summary>
        /// Runs on every RowsAdded. It sets the votes column's NullValue to null so that rows
        /// without a vote image show an empty cell rather than the image column's default
        /// placeholder. The cast relies on VOTES having been created as an image column.
        /// </summary>
        private void sysDataGridView_MailImportance_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Forwards the original sender and arguments to the repeated call on the control's
                // thread.
                Invoke(new DataGridViewRowAddedDelegate(sysDataGridView_MailImportance_RowsAdded), new object[] { sender, e });
            }
            else
            {
                if (this.sysDataGridView_MailImportance.Columns[ColumnNames.VOTES] != null)
                {
                    ((DataGridViewImageColumn)this.sysDataGridView_MailImportance.Columns[ColumnNames.VOTES]).DefaultCellStyle.NullValue = null;
                }
            }
        }
        /// <summary>
        /// Disposes the members
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {

                if (this.sysDataGridView_MailImportance != null) this.sysDataGridView_MailImportance.Dispose();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("MailImportance", "  DisposeMembers", exp);
            }
        }

        /// <summary>
        /// Disposes in this order: the components container, then the grid through DisposeMembers,
        /// then the base control. A failure in DisposeMembers is logged so that base.Dispose still
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("MailImportance", "  Dispose", exp);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the grid to read-only, full-row select and virtual mode, with no user-added or
        /// user-deleted rows, and wires RowsAdded. The constructor adds the columns after this
        /// method returns.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.sysDataGridView_MailImportance = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridView_MailImportance)).BeginInit();
            this.SuspendLayout();
            // 
            // sysDataGridView_MailImportance
            // 
            this.sysDataGridView_MailImportance.AllowSort = true;
            this.sysDataGridView_MailImportance.AllowToolTipText = true;
            this.sysDataGridView_MailImportance.AllowUserToAddRows = false;
            this.sysDataGridView_MailImportance.AllowUserToDeleteRows = false;
            this.sysDataGridView_MailImportance.AllowUserToResizeRows = false;
            this.sysDataGridView_MailImportance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridView_MailImportance.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridView_MailImportance.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridView_MailImportance.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.sysDataGridView_MailImportance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridView_MailImportance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridView_MailImportance.EnableHeadersVisualStyles = false;
            this.sysDataGridView_MailImportance.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.sysDataGridView_MailImportance.Location = new System.Drawing.Point(0, 0);
            this.sysDataGridView_MailImportance.Name = "sysDataGridView_MailImportance";
            this.sysDataGridView_MailImportance.PagingSize = 0;
            this.sysDataGridView_MailImportance.ReadOnly = true;
            this.sysDataGridView_MailImportance.RowHeadersVisible = false;
            this.sysDataGridView_MailImportance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridView_MailImportance.Size = new System.Drawing.Size(0, 0);
            this.sysDataGridView_MailImportance.TabIndex = 0;
            this.sysDataGridView_MailImportance.VirtualMode = true;
            this.sysDataGridView_MailImportance.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sysDataGridView_MailImportance_RowsAdded);
            // 
            // MailImportanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysDataGridView_MailImportance);
            this.Name = "MailImportanceView";
            this.Size = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridView_MailImportance)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
