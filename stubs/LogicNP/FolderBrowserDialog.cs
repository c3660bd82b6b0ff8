// Stands in for LogicNP's FolderViewControl FolderBrowserDialog: a thin dialog over the WinForms FolderBrowserDialog
// with the properties the export dialog sets.
using System;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    /// <summary>A shell item identifier list; a folder path stands for it here.</summary>
    public class PIDL
    {
        public string Path;
    }

    /// <summary>The folder tree of the dialog (a TreeView).</summary>
    public class FolderView : TreeView
    {
        public bool AllowDragDrop { get; set; }
        public bool AllowNodeRenaming { get; set; }
        public bool ExpandSelectedNode { get; set; }
        public bool ShowInfoTips { get; set; }
        public bool ShowHiddenObjects { get; set; }
        public bool ShowSpecialFolders { get; set; }
    }

    /// <summary>Asks for a folder, through the WinForms folder dialog.</summary>
    public class FolderBrowserDialog
    {
        private readonly System.Windows.Forms.FolderBrowserDialog m_objDialog = new System.Windows.Forms.FolderBrowserDialog();
        private readonly FolderView m_objFolderView = new FolderView();
        private readonly Form m_objForm = new Form();

        public FolderView FolderView { get { return m_objFolderView; } }

        /// <summary>The form's settings (start position, icon).</summary>
        public Form FolderBrowserDialogForm { get { return m_objForm; } }

        public Environment.SpecialFolder RootFolder
        {
            get { return m_objDialog.RootFolder; }
            set { m_objDialog.RootFolder = value; }
        }

        public string RootFolderPath { get; set; }

        public PIDL RootFolderPIDL { get; set; }

        public string SelectedPath
        {
            get { return m_objDialog.SelectedPath; }
            set { m_objDialog.SelectedPath = value ?? ""; }
        }

        public bool ShowNewFolderButton
        {
            get { return m_objDialog.ShowNewFolderButton; }
            set { m_objDialog.ShowNewFolderButton = value; }
        }
    }
}
