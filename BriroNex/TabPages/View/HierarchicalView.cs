/*
 * Shows an item's folder path as a single chain of nested tree nodes. LoadViewDetails turns its
 * argument into a string, splits it on backslashes and passes the parts to AddAllNodesToTreeView.
 * AddAllNodesToTreeView marshals itself onto the UI thread when needed, replaces any existing
 * nodes, adds each folder under the previous one and expands the whole tree. ResetControl empties
 * the tree, and the dispose methods release the designer-created table, tree and image list.
 */
#region using
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalneVan.Tools.SysTreeView;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
#endregion

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class HierarchicalView : ViewUserControl
    {
        #region Declaration

        /// <summary>
        /// The literal is replaced in the constructor by the runtime type name, so log entries from
        /// a derived class carry that class's name.
        /// </summary>
        string CLASS_NAME = "HierarchicalView";
        #endregion Declaration

        #region Constructor
        public HierarchicalView()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                
                InitializeComponent();

                this.Dock = DockStyle.Fill;

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", e);
            }
        }
        #endregion Constructor
        #region Methods
        /// <summary>
        /// To Create Presenter
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new HierarchicalViewPresenter();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", e);
            }
        }

        /// <summary>
        /// To Load details in HierarchicalView tab
        /// </summary>
        /// <param name="p_viewDetails">folder path of the item</param>
        /// <returns>bool</returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool blnrequired = false;
            string stringCurrent_FilePath = string.Empty;
            string[] aryFolders = null;
            string[] seperators = { @"\" };


            try
            {
                
                
                SetNoPreviewImage();
                // Convert.ToString turns null into an empty string. That empty string then becomes
                // a single root node with empty text.
                stringCurrent_FilePath = Convert.ToString(p_viewDetails);

                if (stringCurrent_FilePath.Contains(@"\"))
                {
                    // Empty entries are dropped, so Inbox\\Projects\ gives two folders. A path
                    // made only of backslashes gives an empty array, and reading its first element
                    // then throws; that exception is logged inside AddAllNodesToTreeView.
                    aryFolders = stringCurrent_FilePath.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    aryFolders = new string[] { stringCurrent_FilePath };
                }
                
                AddAllNodesToTreeView(aryFolders);

                
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", e);
            }
            return blnrequired;
        }

        internal override void ResetControl()
        {
            try
            {
                trvFolderHierarchy.Nodes.Clear();
                base.ResetControl();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", e);
            }
        }
        /// <summary>
        /// Matches AddAllNodesToTreeView's signature so the method can call itself again on the UI
        /// thread.
        /// </summary>
        private delegate bool UpdateTreeNode(string[] p_FolderStructure);
        /// <summary>
        /// This method will add all nodes in the folder hierarchy tree
        /// </summary>
        /// <param name="p_FolderStructure">Array containig all folders</param>
        /// <returns>bool</returns>
        private bool AddAllNodesToTreeView(string[] p_FolderStructure)
        {
            bool blnrequired = false;
            TreeNode objRootNode = null;
            TreeNode objChilerenTreeNode = null;

            try
            {
                // When called from another thread, Invoke runs this same method on the control's
                // thread and blocks until it finishes, returning its result.
                if (trvFolderHierarchy.InvokeRequired)
                {
                    UpdateTreeNode method = new UpdateTreeNode(AddAllNodesToTreeView);
                    object[] obj = new object[] { p_FolderStructure };
                    blnrequired = (bool)this.Invoke(method, obj);
                }
                else
                {

                    // Clearing first keeps exactly one path in the tree per load.
                    if (trvFolderHierarchy.Nodes.Count > 0)
                    {
                        trvFolderHierarchy.Nodes.Clear();
                    }
// Root node
                    objRootNode = trvFolderHierarchy.Nodes.Add(p_FolderStructure[0], p_FolderStructure[0], 0);
// Adding Children nodes
                    if (p_FolderStructure.Length > 1)
                    {
                        // Each folder is added beneath the node added just before it, making a
                        // chain. For example, Inbox\Projects\Alpha becomes Inbox > Projects >
                        // Alpha.
                        for (int intIndex = 1; intIndex < p_FolderStructure.Length; intIndex++)
                        {
                            try
                            {
                                // The folder name serves as both node key and text, with image
                                // index 0 from imageListTreeView.
                                objChilerenTreeNode = objRootNode.Nodes.Add(p_FolderStructure[intIndex], p_FolderStructure[intIndex], 0);
                                objRootNode = objChilerenTreeNode;
                            }
                            catch (Exception e)
                            {
                                // A failure at one level is logged and the loop continues. The
                                // next folder then attaches to the last node that was added
                                // successfully.
                                MainUserControl.LogError(CLASS_NAME, "AddAllNodesToTreeView[For Loop]", e);
                            }
                        }
                    }
                    // Expands every level so the full path is visible without user clicks.
                    trvFolderHierarchy.ExpandAll();
                    blnrequired = true;
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAllNodesToTreeView", e);
            }
            return blnrequired;
        }
        #endregion Methods
        #region Disposing
        /// <summary>
        ///   Dispose all member of the class.
        /// </summary>

        protected void DisposeMembers()
        {
            try
            {
                // The three designer controls are disposed individually. The image list is also
                // held by components, which Dispose releases before this method runs.
                if (imageListTreeView != null) imageListTreeView.Dispose();
                if (trvFolderHierarchy != null) trvFolderHierarchy.Dispose();
                if (tblBase != null) tblBase.Dispose();

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", e);
            }
        }

        /// <summary>
        /// Clean up of all Managed and unmanaged objects.
        /// </summary>
        /// <param name="disposing"></param>

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed first, then the named controls, then the base
            // control. Any exception in DisposeMembers is logged so that base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", e);
            }
            base.Dispose(disposing);
        }
        #endregion Disposing

        #region Windows Form Designer generated code

        /// <summary>
        /// This is method is used to create controls at run time
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HierarchicalView));
            this.tblBase = new System.Windows.Forms.TableLayoutPanel();
            this.trvFolderHierarchy = new GalneVan.Tools.SysTreeView.SysTreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.tblBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblBase
            // 
            this.tblBase.ColumnCount = 1;
            this.tblBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblBase.Controls.Add(this.trvFolderHierarchy, 0, 0);
            this.tblBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBase.Location = new System.Drawing.Point(0, 0);
            this.tblBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblBase.Name = "tblBase";
            this.tblBase.RowCount = 1;
            this.tblBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 303F));
            this.tblBase.Size = new System.Drawing.Size(293, 303);
            this.tblBase.TabIndex = 0;
            // 
            // trvFolderHierarchy
            // 
            this.trvFolderHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvFolderHierarchy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvFolderHierarchy.ImageIndex = 0;
            this.trvFolderHierarchy.ImageList = imageListTreeView;
            this.trvFolderHierarchy.Location = new System.Drawing.Point(0, 0);
            this.trvFolderHierarchy.Margin = new System.Windows.Forms.Padding(0);
            this.trvFolderHierarchy.Name = "trvFolderHierarchy";
            this.trvFolderHierarchy.SelectedImageIndex = 0;
            this.trvFolderHierarchy.ShowLines = false;
            this.trvFolderHierarchy.ShowNodeToolTips = true;
            this.trvFolderHierarchy.Size = new System.Drawing.Size(293, 303);
            this.trvFolderHierarchy.TabIndex = 0;
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "Folder2.ico");
            this.imageListTreeView.Images.SetKeyName(1, "Open.ico");
            // 
            // HierarchicalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblBase);
            this.Name = "HierarchicalView";
            this.Size = new System.Drawing.Size(293, 303);
            this.tblBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent; imageListTreeView is constructed with this container, so
        /// disposing the container also releases the image list.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblBase;
        /// <summary>
        /// Holds the folder chain built by AddAllNodesToTreeView; every node uses image index 0.
        /// </summary>
        private GalneVan.Tools.SysTreeView.SysTreeView trvFolderHierarchy;
        private System.Windows.Forms.ImageList imageListTreeView;
    }
}
