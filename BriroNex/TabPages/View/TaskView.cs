/*
 * Shows a task's details through one nested DetailTaskView. LoadViewDetails clears it and fills it
 * from the object it receives, ResetControl detaches and clears it, and OnLanguageChanged relabels
 * it. LoadViewDetails re-adds the control after a reset has removed it, so loads and resets can
 * alternate in any order. ResetControl moves itself onto the UI thread when called from another
 * thread.
 */
using SelriVel.UI.MailPreview;
using GalneVan.Tools.SysMVPCommon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class TaskView : ViewUserControl
    {
        #region Variables...
        private string CLASS_NAME = "TaskView";
        private System.ComponentModel.IContainer components = null;
        private SysPreviewControls.UserControls.Task.DetailTaskView detailTaskView1;
        #endregion

        #region Constructor...
        public TaskView()
        {
            InitializeComponent(); //used to draw the controls
        }
        #endregion
        #region Internal Methods...
        /// <summary>
        /// This Function Creates the Presenter Object...
        /// </summary>
        protected override void createPresenter()
        {
            string strProcedureName = "createPresenter";
            try
            {

                ObjViewPresenter = new Presenter.TaskViewPresenter();

            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strProcedureName, exObj);
            }
        }
        /// <summary>
        /// To load task details...
        /// </summary>
        internal override bool LoadViewDetails(Object p_viewDetails)
        {
            string strProcedureName = "LoadViewDetails";
            bool blRetVal = false;
            Dictionary<string, HighlightTokens[]> objHTokens = null;
            try
            {
                SetNoPreviewImage();

                // ResetControl may have removed every child, so the detail view is put back before
                // it is filled.
                if (!Controls.Contains(detailTaskView1))
                {
                    Controls.Add(detailTaskView1);
                }

                // Clears the old task's values before the new object is assigned.
                detailTaskView1.ClearValues();
                objHTokens = GetHighlightToken();
                detailTaskView1.AssignValues(p_viewDetails);

            }
            catch (Exception exObj)
            {
                MainUserControl.LogError(CLASS_NAME, strProcedureName, exObj);
            }
            finally
            {
                p_viewDetails = null;
                objHTokens = null;
            }
            return blRetVal;
        }

        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            detailTaskView1.ChangeLanguage();
        }

        internal delegate void UpdateUI();
        internal override void ResetControl()
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this same method on the UI thread, where InvokeRequired is false and
                // the else branch does the work.
                this.Invoke(new UpdateUI(ResetControl));
            }
            else
            {
                base.ResetControl();
                if (Controls.Contains(detailTaskView1))
                {
                    // Clears every child control, not only the detail view. LoadViewDetails adds
                    // the detail view back.
                    Controls.Clear();
                }
                // Clears the values even while the view is detached, so the next load starts
                // empty.
                detailTaskView1.ClearValues();
            }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.detailTaskView1 = new SysPreviewControls.UserControls.Task.DetailTaskView();
            this.SuspendLayout();
            // 
            // detailTaskView1
            // 
            this.detailTaskView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailTaskView1.IsDisplayed = false;
            this.detailTaskView1.Location = new System.Drawing.Point(0, 0);
            this.detailTaskView1.Name = "detailTaskView1";
            this.detailTaskView1.Size = new System.Drawing.Size(0, 0);
            this.detailTaskView1.TabIndex = 0;
            this.detailTaskView1.ViewContainer = null;
            this.detailTaskView1.ViewParent = null;
            // 
            // TaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.detailTaskView1);
            this.Name = "TaskView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
