/*
 * Defines small helper types for the export dialog: a mailbox name and password pair, two
 * fixed-size information windows, and a progress window. The information windows are built
 * entirely in code from docked controls. Their OK button is both the AcceptButton and carries
 * DialogResult.OK, so Enter or a click ends the dialog with OK. The progress window runs a marquee
 * bar and turns a click on its Stop link into the eStopValidationBtnClicked event. Worker threads
 * can update its text through ShowProgress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExportModule
{
    /// <summary>The handler type of the dialog's ExportBtnVisible event: shows or hides Export.</summary>
    public delegate void ExportBtnClick(bool p_blVisible);

    /// <summary>A destination mailbox read from the mapping CSV, with its password.</summary>
    public class UserCredentials
    {
        public string UserName;
        public string UserPass;
    }

    /// <summary>Lists the system folders that "Ignore system folders" leaves out.</summary>
    public class SystemFolder : Form
    {
        /// <summary>The names of the system folders.</summary>
        public static readonly string[] Names = { "Deleted Items", "Junk E-mail", "Junk Email", "Outbox", "Sync Issues", "Conflicts", "Local Failures", "Server Failures", "Conversation Action Settings", "Quick Step Settings", "RSS Feeds", "Search Folders" };

        public SystemFolder()
        {
            Text = "System folders";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 260);
            Label l_objLabel = new Label { Text = "These folders are not exported:", Dock = DockStyle.Top, Height = 24 };
            ListBox l_objList = new ListBox { Dock = DockStyle.Fill };
            // The list shows the Names array itself, so editing that array changes what this
            // window lists.
            l_objList.Items.AddRange(Names);
            Button l_objOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // Docked controls are laid out from the last added to the first. Adding the Fill list
            // first lets the Top label and the Bottom button claim their edges, and the list then
            // fills the space that is left.
            Controls.AddRange(new Control[] { l_objList, l_objLabel, l_objOK });
            AcceptButton = l_objOK;
        }
    }

    /// <summary>Shows what "Maintain folder hierarchy" does: the exported folders keep their places under the mailbox's folder.</summary>
    public class MaintainFolderImage : Form
    {
        public MaintainFolderImage()
        {
            Text = "Maintain folder hierarchy";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 220);
            TreeView l_objTree = new TreeView { Dock = DockStyle.Fill };
            TreeNode l_objRoot = l_objTree.Nodes.Add("Destination");
            TreeNode l_objMailbox = l_objRoot.Nodes.Add("Mailbox");
            // Nodes.Add returns the new node, so the chained call puts Projects under Inbox. The
            // tree is a fixed illustration, not a view of any real mailbox.
            l_objMailbox.Nodes.Add("Inbox").Nodes.Add("Projects");
            l_objMailbox.Nodes.Add("Sent Items");
            l_objTree.ExpandAll();
            Label l_objLabel = new Label { Dock = DockStyle.Top, Height = 36, Text = "Checked: each folder is exported under its parent folders, as in the mailbox. Unchecked: each folder is exported directly under the destination." };
            Button l_objOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The order matters for the same reason as in SystemFolder: the Fill tree goes first
            // so the label and button keep their edges.
            Controls.AddRange(new Control[] { l_objTree, l_objLabel, l_objOK });
            AcceptButton = l_objOK;
        }
    }

    /// <summary>A progress window: a running bar, a line of text, and a Stop link.</summary>
    public class ProgressView : Form
    {
        public delegate void StopValidationBtnClicked(string p_strReason);

        public event StopValidationBtnClicked eStopValidationBtnClicked;

        public LinkLabel sysLnkStop = new LinkLabel();
        private readonly Label m_objText = new Label();
        private readonly ProgressBar m_objBar = new ProgressBar();

        public ProgressView()
        {
            Text = "Please wait";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box the window has no title-bar close button, so stopping is
            // offered through the Stop link and its event.
            ControlBox = false;
            ClientSize = new Size(380, 90);
            m_objText.SetBounds(12, 10, 356, 20);
            m_objText.Text = "Validating...";
            m_objBar.SetBounds(12, 34, 356, 18);
            m_objBar.Style = ProgressBarStyle.Marquee;
            sysLnkStop.Text = "Stop";
            sysLnkStop.AutoSize = true;
            sysLnkStop.Location = new Point(330, 62);
            // The link's current text is passed as the reason, so a caller that renames the public
            // link receives the new text. Nothing is raised while no handler is subscribed.
            sysLnkStop.LinkClicked += delegate
            {
                if (eStopValidationBtnClicked != null)
                    eStopValidationBtnClicked(sysLnkStop.Text);
            };
            Controls.AddRange(new Control[] { m_objText, m_objBar, sysLnkStop });
        }

        /// <summary>Shows what is being done (callable from any thread).</summary>
        public void ShowProgress(string p_strText)
        {
            // From another thread the call is queued onto the UI thread with BeginInvoke and
            // returns at once, so the text changes later. BeginInvoke needs the window handle to
            // exist already.
            if (InvokeRequired)
                BeginInvoke(new Action<string>(ShowProgress), p_strText);
            else
                m_objText.Text = p_strText;
        }
    }
}
