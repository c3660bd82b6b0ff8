/*
 * Drives the export dialog the way a user would, then runs the export it sets up. The static
 * Dialog helper opens an ExportOptionView over the test mailbox's folder tree, clicks an export
 * type, checks folders and types a destination, reaching private controls and handlers through
 * reflection. The test then invokes the export button's handler, and ExportDialogJob.Build turns
 * the dialog's state into a job that ExportRunner.Run executes. Alerts are collected in one shared
 * static list that Open clears. Calls that save into the settings XML go through KeepingSettings,
 * and global Settings flags that a test turns on are reset afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExportModule;
using GalneVan.Tools;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    /// <summary>Drives the export dialog as a user would: its controls and handlers, through private members.</summary>
    public static class Dialog
    {
        /// <summary>The alerts shown (SysUtil.ShowAlert answers OK/Yes instead of a modal box).</summary>
        public static readonly List<string> Alerts = new List<string>();

        /// <summary>
        /// The static constructor runs before Dialog is first used, so the alert handler is in
        /// place before any dialog can raise an alert.
        /// </summary>
        static Dialog()
        {
            // Records the message and answers Yes to a yes/no question and OK to anything else, so
            // no modal box blocks the test and every confirmation goes ahead.
            SysUtil.AlertHandler = (m, c, i) => { Alerts.Add(m); return c == Choice.YESNO ? DialogResult.Yes : DialogResult.OK; };
        }

        /// <summary>The trial dialog over the mailbox's folder tree, shown (its Load fills the export types).</summary>
        public static ExportOptionView Open(Mailbox p_objMailbox)
        {
            // Alerts is shared and static, so clearing it here leaves only the alerts raised after
            // this dialog was opened.
            Alerts.Clear();
            ExportOptionView l_objView = new ExportOptionView(true, false);
            TreeView l_objTree = new TreeView();
            // The temporary TreeView only holds the nodes that FolderNodes builds from the
            // mailbox, so the view can take them as a collection.
            l_objTree.Nodes.AddRange(ExportDialogJob.FolderNodes(p_objMailbox, null));
            l_objView.ShowFolderSelTreeView(l_objTree.Nodes, null);
            // Choose reads the export-type grid, which is filled during Load, so Open has to run
            // before Choose.
            l_objView.Show();
            return l_objView;
        }

        /// <summary>Clicks the export type's row.</summary>
        public static void Choose(ExportOptionView p_objView, string p_strType)
        {
            DataGridView l_objGrid = Get<DataGridView>(p_objView, "sysDataGridViewExportOptionHolder");
            // Single throws if no row, or more than one row, has this type name, so a missing or
            // duplicated type fails here instead of clicking the wrong row.
            int l_iRow = l_objGrid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Export Type Name"].Value == p_strType).Index;
            // Calls the click handler directly with the grid as sender and column 0 of the found
            // row, as a mouse click on that row would.
            Call(p_objView, "sysDataGridViewExportOptionHolder_CellContentClick", l_objGrid, new DataGridViewCellEventArgs(0, l_iRow));
        }

        public static void Check(ExportOptionView p_objView, string p_strFolder)
        {
            // Searches every level of the tree; Single throws unless exactly one folder anywhere
            // has this text, so folder names must be unique across the tree.
            Nodes(p_objView.sysTreeView_ExportList.Nodes).Single(n => n.Text == p_strFolder).Checked = true;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection p_objNodes)
        {
            // Yields each node followed by all of its descendants, depth-first: Mailbox holding
            // Inbox and Contacts gives Mailbox, Inbox, Contacts.
            return p_objNodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>Types a destination as the dialog's path check takes a path without a drive (\\server\share form; MONO_IOMAP maps it) and leaves the box.</summary>
        public static void Destination(ExportOptionView p_objView, string p_strPath)
        {
            // Example: "/tmp/out" becomes "\tmp\out" after the replace, and the added backslash
            // makes it "\\tmp\out". An empty path stays empty so the dialog sees a blank box.
            Get<TextBox>(p_objView, "txtbxDestinationPath").Text = p_strPath.Length == 0 ? "" : "\\" + p_strPath.Replace('/', '\\');
            // The Validated handler is what takes the typed text; calling it stands in for focus
            // leaving the box.
            Call(p_objView, "txtbxDestinationPath_Validated", null, EventArgs.Empty);
        }

        public static T Get<T>(object p_objOwner, string p_strField)
        {
            // Searches both public and non-public instance fields on the object's runtime type. A
            // wrong name makes GetField return null, so GetValue then throws, and a wrong T fails
            // the cast.
            return (T)p_objOwner.GetType().GetField(p_strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_objOwner);
        }

        public static object Call(object p_objOwner, string p_strMethod, params object[] p_arrArgs)
        {
            // Exceptions thrown inside the handler come back wrapped by Invoke in a
            // TargetInvocationException, and an overloaded name makes GetMethod throw for
            // ambiguity.
            return p_objOwner.GetType().GetMethod(p_strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(p_objOwner, p_arrArgs);
        }

        /// <summary>A message of the dialog's own (Settings.Message).</summary>
        public static string Message(string p_strName)
        {
            // Reads the static field straight from the non-public nested Settings.Message type, so
            // assertions compare against the dialog's exact text.
            return (string)typeof(Settings).GetNestedType("Message", BindingFlags.NonPublic).GetField(p_strName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        /// <summary>Keeps the settings file as it is while p_objAction saves into it.</summary>
        public static void KeepingSettings(Action p_objAction)
        {
            string l_strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", "BasicExportSettings2.xml");
            // The whole file is read before the action runs so it can be written back byte for
            // text.
            string l_strKept = File.ReadAllText(l_strFile);
            // The finally block restores the file even when the action or an assertion inside it
            // throws.
            try { p_objAction(); }
            finally { File.WriteAllText(l_strFile, l_strKept); }
        }
    }

    /// <summary>
    /// xUnit runs the classes of one collection one after another, so these tests never run in
    /// parallel with other members of the same collection.
    /// </summary>
    [Collection("ExportDialog")]
    public class ExportDialogTests
    {
        [Fact]
        public void VCardOfACheckedFolderIsWrittenToTheDestination()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            string l_strOut = TestMailbox.NewDirectory();
            using (ExportOptionView l_objView = Dialog.Open(l_objMailbox))
            {
                Dialog.Choose(l_objView, "vCard");
                Dialog.Check(l_objView, "Contacts");
                Dialog.Destination(l_objView, l_strOut);
                // The export handler saves into the settings file, so it runs inside
                // KeepingSettings.
                Dialog.KeepingSettings(() => Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty));

                // No alerts means the dialog accepted the type, the folder and the destination.
                Assert.Equal(new string[0], Dialog.Alerts);
                Assert.False(l_objView.ExportCanceled);
                // The lambda resolves each folder to its items through the mailbox's Items lookup.
                ExportResult l_objResult = ExportRunner.Run(ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f]));
                Assert.Equal(3, l_objResult.Exported);
                Assert.Equal(3, Directory.GetFiles(l_strOut, "*.vcf", SearchOption.AllDirectories).Length);
                // The vCard is named after the contact and sits in a Contacts directory directly
                // under the destination.
                Assert.True(File.Exists(Path.Combine(l_strOut, "Contacts", "John Doe.vcf"))); // "Maintain folder hierarchy" is off
            }
        }

        [Fact]
        public void NewPstSplitsAtTheSizeOfTheSettingsFileAndPutsContactsInTheStoresContactsFolder()
        {
            // This test edits the settings file itself, so the whole body runs inside
            // KeepingSettings and the original file comes back at the end.
            Dialog.KeepingSettings(delegate
            {
                string l_strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", "BasicExportSettings2.xml");
                // Turns the split on by replacing the exact attribute text. If the file's text
                // differs, Replace changes nothing and the size assertion below fails.
                File.WriteAllText(l_strFile, File.ReadAllText(l_strFile).Replace("<Control name=\"SplitPSTControl\" value=\"false\">", "<Control name=\"SplitPSTControl\" value=\"true\">"));
                Mailbox l_objMailbox = TestMailbox.Read();
                string l_strOut = TestMailbox.NewDirectory();
                try
                {
                    using (ExportOptionView l_objView = Dialog.Open(l_objMailbox))
                    {
                        Dialog.Choose(l_objView, "New PST");
                        Dialog.Check(l_objView, "Contacts");
                        Dialog.Destination(l_objView, l_strOut);
                        Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty);
                        ExportJob l_objJob = ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f]);

                        // 5 GB less 100 MB: 5,368,709,120 − 104,857,600 = 5,263,851,520 bytes.
                        Assert.Equal(5L * 1024 * 1024 * 1024 - 100 * 1024 * 1024, l_objJob.PstMaxSize);
                        Assert.Equal(3, ExportRunner.Run(l_objJob).Exported);
                    }
                    // Edits the settings file, opens a fresh dialog on a new directory and returns
                    // the built job's PstMaxSize without running it. Each edit builds on the
                    // previous one, so the second call starts from the MB version.
                    Func<string, string, long> l_objMaxSizeAfter = delegate (string p_strOld, string p_strNew)
                    {
                        File.WriteAllText(l_strFile, File.ReadAllText(l_strFile).Replace(p_strOld, p_strNew));
                        using (ExportOptionView l_objView = Dialog.Open(l_objMailbox))
                        {
                            Dialog.Choose(l_objView, "New PST");
                            Dialog.Check(l_objView, "Contacts");
                            Dialog.Destination(l_objView, TestMailbox.NewDirectory());
                            Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty);
                            return ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f]).PstMaxSize;
                        }
                    };
                    // 5 MB less 100 KB: 5,242,880 − 102,400 = 5,140,480 bytes, the same pattern as
                    // the GB case one unit down.
                    Assert.Equal(5L * 1024 * 1024 - 100 * 1024, l_objMaxSizeAfter("<SplitType value=\"GB\" />", "<SplitType value=\"MB\" />")); // a size in MB
                    Assert.Equal(0L, l_objMaxSizeAfter("<Control name=\"SplitPSTControl\" value=\"true\">", "<Control name=\"SplitPSTControl\" value=\"false\">")); // the split, turned off again, is off
                }
                finally
                {
                    // The flag is global and the split turned it on, so it is reset even when an
                    // assertion fails.
                    Settings.GeneralSettings.m_bApplySplitLimit = false;
                }
                // Opens the PST from the first export, the only one written to l_strOut; the
                // helper's exports went to other directories.
                Redemption.RDOFolders l_objRoot = new Redemption.RDOSession().LogonPstStore(Path.Combine(l_strOut, "Mailbox.pst")).IPMRootFolder.Folders;
                Assert.Equal(3, l_objRoot.Item("Contacts").Items.Cast<object>().Count());
                // The contacts sit in the store's own Contacts folder, with no folder named
                // Mailbox added above it.
                Assert.Null(l_objRoot.Item("Mailbox"));
            });
        }

        [Fact]
        public void ASinglePdfHoldsThePagesOfEveryItem()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            string l_strOut = TestMailbox.NewDirectory();
            using (ExportOptionView l_objView = Dialog.Open(l_objMailbox))
            {
                Dialog.Choose(l_objView, "PDF");
                l_objView.cb_singlepdf.Checked = true;
                Dialog.Check(l_objView, "Inbox");
                Dialog.Check(l_objView, "Calendar");
                Dialog.Destination(l_objView, l_strOut);
                Dialog.KeepingSettings(() => Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty));
                try
                {
                    // Three items are expected across Inbox and Calendar together.
                    Assert.Equal(3, ExportRunner.Run(ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f])).Exported);
                }
                finally
                {
                    l_objView.cb_singlepdf.Checked = false;
                }
            }
            // Only the merged Mailbox.pdf is in the destination, with no per-folder directories or
            // per-item files.
            Assert.Equal(new[] { Path.Combine(l_strOut, "Mailbox.pdf") }, Directory.GetFileSystemEntries(l_strOut));
            using (UglyToad.PdfPig.PdfDocument l_objPdf = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(l_strOut, "Mailbox.pdf")))
            {
                // Joins the text of every page so the checks below do not depend on which page
                // holds which item.
                string l_strText = string.Concat(l_objPdf.GetPages().Select(p => p.Text));
                Assert.Contains("Quarterly report", l_strText);
                Assert.Contains("Lunch on Friday", l_strText);
                Assert.Contains("Design review", l_strText);
            }
        }

        [Fact]
        public void AnEmptyDestinationIsRefusedAndTheDialogStays()
        {
            using (ExportOptionView l_objView = Dialog.Open(TestMailbox.Read()))
            {
                Dialog.Choose(l_objView, "vCard");
                Dialog.Check(l_objView, "Contacts");
                // An empty string is passed through unchanged, so the dialog sees a blank
                // destination.
                Dialog.Destination(l_objView, "");
                Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty);

                // Exactly one alert is raised, the dialog's invalid-path message.
                Assert.Equal(new[] { Dialog.Message("m_strInvalidPath") }, Dialog.Alerts);
                // A refused export leaves the dialog open.
                Assert.True(l_objView.Visible);
            }
        }

        [Fact]
        public void MergeSavedInTheAdvancedSettingsReachesTheNextExport()
        {
            Dialog.KeepingSettings(delegate
            {
                using (ExportSettings l_objSettings = new ExportSettings(false, "vCard"))
                {
                    // The private dictionary is keyed first by tab name and then by control name.
                    var l_dictTabs = Dialog.Get<Dictionary<string, Dictionary<string, object>>>(l_objSettings, "_TabWiseControlList");
                    ((ExportModule.UserControls.VcardVersion)l_dictTabs["vCard"]["VCARDAdvance"]).sysChkMergeVcard.Checked = true;
                    // Saving writes to the settings file, which is why the body runs inside
                    // KeepingSettings.
                    Dialog.Call(l_objSettings, "sysBtnSave_Click", null, EventArgs.Empty);
                }
                // Clearing the in-memory flag after the save means a merge seen later can only
                // come from what was saved.
                Settings.GeneralSettings.m_ExportInToSingleVcard = false;

                Mailbox l_objMailbox = TestMailbox.Read();
                string l_strOut = TestMailbox.NewDirectory();
                using (ExportOptionView l_objView = Dialog.Open(l_objMailbox))
                {
                    Dialog.Choose(l_objView, "vCard");
                    Dialog.Check(l_objView, "Contacts");
                    Dialog.Destination(l_objView, l_strOut);
                    Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty);
                    ExportRunner.Run(ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f]));
                }
                // Single fails unless exactly one .vcf is directly in the destination, which is
                // the merged file.
                string l_strMerged = File.ReadAllText(Directory.GetFiles(l_strOut, "*.vcf").Single());
                // Counts cards by their BEGIN:VCARD lines; Trim drops the carriage return left
                // when lines end in CRLF.
                Assert.Equal(2, l_strMerged.Split('\n').Count(l => l.Trim() == "BEGIN:VCARD"));
            });
            // Cleared again after the settings file is restored, so later tests start with the
            // merge off.
            Settings.GeneralSettings.m_ExportInToSingleVcard = false;
        }
    }
}
