/*
 * Tests for exporting to a live Exchange server or Office 365 through the export dialog, with one
 * end-to-end test that runs an Exchange job directly. Each test first writes a directory file that
 * names a new store folder and two mailboxes. The mapping checks compare destinations against that
 * directory, and exported items are read back from a folder under the store named after the
 * destination address. The helpers follow the dialog's own order: choose the type and save the
 * server settings, check Inbox and press Next, then type a destination in the first row of the
 * mapping grid. The tests share Dialog.Alerts, the settings file and Settings.GeneralSettings with
 * ExportDialogTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExchangeServer;
using ExportModule;
using ExportModule.UserControls;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    /// <summary>
    /// xUnit runs test classes in the same collection one after another rather than in parallel.
    /// That matters here because this class and ExportDialogTests change the same static alerts
    /// list, the same static settings and the same settings file.
    /// </summary>
    [Collection("ExportDialog")]
    public class ExchangeExportTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own empty store
        /// folder.
        /// </summary>
        private readonly string m_strStore = TestMailbox.NewDirectory();

        /// <summary>A stand-in directory of two mailboxes, whose store is a fresh folder.</summary>
        public ExchangeExportTests()
        {
            // SettingsPath is static. Each test points it at its own file before anything reads
            // the directory.
            StandInDirectory.SettingsPath = Path.Combine(m_strStore, "Directory.xml");
            // The first mailbox is the account that SaveServerSettings enters as the server
            // administrator. The second is the mapping destination used throughout. Any other
            // address, such as the one in the first test, is missing from the directory.
            File.WriteAllText(StandInDirectory.SettingsPath, "<Directory Store=\"" + m_strStore + "\">"
                + "<Mailbox Address=\"administrator@example.com\" DisplayName=\"Administrator\" Password=\"admin\" />"
                + "<Mailbox Address=\"john.doe@example.com\" DisplayName=\"John Doe\" Password=\"john\" /></Directory>");
        }

        /// <summary>The dialog with Exchange chosen, and the server settings saved.</summary>
        private static ExportOptionView OpenForExchange(Mailbox p_objMailbox)
        {
            // Saving inside KeepingSettings restores the settings file afterwards. Clearing Alerts
            // means each test's later assertions see only the alerts raised by its own steps.
            ExportOptionView l_objView = Dialog.Open(p_objMailbox);
            Dialog.Choose(l_objView, "LIVE EXCHANGE");
            Dialog.KeepingSettings(() => SaveServerSettings("Exchange 2013"));
            Dialog.Alerts.Clear();
            return l_objView;
        }

        /// <summary>Saves the server settings (administrator, server address, version) through the advanced settings dialog.</summary>
        private static void SaveServerSettings(string p_strVersion)
        {
            // The settings dialog is built for the export type recorded in
            // Settings.GeneralSettings.m_strSelectedExportType. The using block disposes it once
            // Save has run.
            using (ExportSettings l_objSettings = new ExportSettings(false, Settings.GeneralSettings.m_strSelectedExportType))
            {
                LiveExchange l_objServer = ServerPage(l_objSettings);
                Dialog.Get<TextBox>(l_objServer, "sysTxtBxAdminName").Text = "administrator@example.com";
                Dialog.Get<TextBox>(l_objServer, "sysTxtBxAdminPass").Text = "admin";
                Dialog.Get<TextBox>(l_objServer, "sysTxtServerIP").Text = "127.0.0.1";
                // Setting Text in code never moves the focus, so the box's Leave handler is called
                // directly so that it runs before the save.
                Dialog.Call(l_objServer, "sysTxtServerIP_Leave", null, EventArgs.Empty);
                Dialog.Get<CheckBox>(l_objServer, "sysChkBxSame").Checked = true;
                Dialog.Get<ComboBox>(l_objServer, "comBxExchangeVersion").SelectedItem = p_strVersion;
                // Save is invoked as its click handler would be. Every value typed above must
                // already be in place at this point.
                Dialog.Call(l_objSettings, "sysBtnSave_Click", null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Looks up the Exchange server page in the settings dialog's private table, keyed first by
        /// tab and then by control name. The cast throws if that entry holds another type.
        /// </summary>
        private static LiveExchange ServerPage(ExportSettings p_objSettings)
        {
            return (LiveExchange)Dialog.Get<Dictionary<string, Dictionary<string, object>>>(p_objSettings, "_TabWiseControlList")["EXCHANGE"]["LiveExchangeControl"];
        }

        /// <summary>Inbox checked, Next: the mailbox mapping page.</summary>
        private static MailboxMappingGridControl MappingPage(ExportOptionView p_objView)
        {
            // Folders must be checked before Next. Asserting an empty alert list here makes a
            // refused Next fail at this point, with the alert text visible.
            Dialog.Check(p_objView, "Inbox");
            Dialog.Call(p_objView, "sysBtnNext_Click", null, EventArgs.Empty);
            Assert.Equal(new string[0], Dialog.Alerts);
            return Dialog.Get<MailboxMappingGridControl>(p_objView, "ctrlMailboxMapping");
        }

        /// <summary>Types the destination mailbox of the first row.</summary>
        private static void Map(MailboxMappingGridControl p_objGrid, string p_strMailbox)
        {
            DataGridView l_objGrid = Dialog.Get<DataGridView>(p_objGrid, "sysDataGridMailbox");
            // Column 2 of row 0 is the destination mailbox. Setting Value in code does not raise
            // CellEndEdit, so the handler is then called with the grid as sender and the same cell
            // coordinates.
            l_objGrid[2, 0].Value = p_strMailbox;
            Dialog.Call(p_objGrid, "sysDataGridMailbox_CellEndEdit", l_objGrid, new DataGridViewCellEventArgs(2, 0));
        }

        [Fact]
        public void AMailboxTheDirectoryHoldsEnablesExportAnotherIsRefused()
        {
            // A destination that the directory holds enables Export; an unknown one disables it.
            // Clicking anyway must raise only the invalid-mailbox message and leave the dialog
            // open.
            using (ExportOptionView l_objView = OpenForExchange(TestMailbox.Read()))
            {
                MailboxMappingGridControl l_objGrid = MappingPage(l_objView);
                Button l_objExport = Dialog.Get<Button>(l_objView, "sysBtnExport");

                Map(l_objGrid, "john.doe@example.com");
                Assert.True(l_objExport.Enabled);

                Map(l_objGrid, "nobody@example.com");
                Assert.False(l_objExport.Enabled);
                // Calling the handler directly bypasses the button's Enabled state. This is how
                // the test reaches the refusal path.
                Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { Dialog.Message("m_MailboxNameInvalid") }, Dialog.Alerts);
                Assert.True(l_objView.Visible);
            }
        }

        [Fact]
        public void AMappingReadFromACsvFillsTheGrid()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            string l_strCsv = Path.Combine(m_strStore, "mapping.csv");
            // A header line plus one row: the mailbox's root path, its mailbox ID and the
            // destination address.
            File.WriteAllText(l_strCsv, "File,Mailbox,Destination\n" + l_objMailbox.RootPath + "," + l_objMailbox.ID.m_strMailboxID + ",john.doe@example.com\n");
            using (ExportOptionView l_objView = OpenForExchange(l_objMailbox))
            {
                ExchangeExportControl l_objFirstPage = Dialog.Get<ExchangeExportControl>(l_objView, "ctrlExchangeExport");
                // With the CSV option and its path set on the first page, Next fills the grid from
                // the file. The grid should then hold a single row whose destination is already
                // set, with Export enabled without any call to Map.
                l_objFirstPage.rdoBtnCsv.Checked = true;
                l_objFirstPage.txtCsvPath.Text = l_strCsv;
                Dialog.Check(l_objView, "Inbox");
                Dialog.Call(l_objView, "sysBtnNext_Click", null, EventArgs.Empty);

                DataGridView l_objGrid = Dialog.Get<DataGridView>(Dialog.Get<MailboxMappingGridControl>(l_objView, "ctrlMailboxMapping"), "sysDataGridMailbox");
                Assert.Equal("john.doe@example.com", l_objGrid.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
                Assert.True(Dialog.Get<Button>(l_objView, "sysBtnExport").Enabled);
            }
        }

        [Fact]
        public void ServerSettingsSavedBeforeARestartAreInForce()
        {
            // The whole test runs inside one KeepingSettings, because it saves the Exchange
            // version and then the Office 365 account into the settings file.
            Dialog.KeepingSettings(delegate
            {
                using (ExportOptionView l_objView = Dialog.Open(TestMailbox.Read()))
                {
                    Dialog.Choose(l_objView, "LIVE EXCHANGE");
                    SaveServerSettings("Exchange 2010 SP2");
                    // Office 365 is chosen next, and its administrator account is saved through
                    // the Office365 tab of a second settings dialog.
                    Dialog.Choose(l_objView, "Office 365");
                    using (ExportSettings l_objSettings = new ExportSettings(false, Settings.GeneralSettings.m_strSelectedExportType))
                    {
                        O365ImpersonationControl l_objAdmin = (O365ImpersonationControl)Dialog.Get<Dictionary<string, Dictionary<string, object>>>(l_objSettings, "_TabWiseControlList")["Office365"]["Office365Control"];
                        l_objAdmin.sysTxtAdminName.Text = "administrator@example.com";
                        l_objAdmin.sysTxtAdminPass.Text = "admin";
                        Dialog.Call(l_objSettings, "sysBtnSave_Click", null, EventArgs.Empty);
                    }
                }
                // as a new start of the program has them
                Settings.GeneralSettings.m_objExchangeUserCredentials = Settings.GeneralSettings.m_objO365UserCredentials = null;
                // Clearing the credentials and impersonation flags in memory means the checks
                // below can only pass on what the saves wrote, not on what they left in memory.
                Settings.GeneralSettings.m_useImpersonationExch = Settings.GeneralSettings.m_UseImpersonationO365 = false;

                // Each type gets a new dialog. The assertion message names the type whose Export
                // stayed disabled.
                foreach (string l_strType in new[] { "LIVE EXCHANGE", "Office 365" })
                    using (ExportOptionView l_objView = Dialog.Open(TestMailbox.Read()))
                    {
                        Dialog.Choose(l_objView, l_strType);
                        Map(MappingPage(l_objView), "john.doe@example.com");
                        Assert.True(Dialog.Get<Button>(l_objView, "sysBtnExport").Enabled, l_strType);
                    }
                // Reopens the Exchange tab explicitly. It must show the version saved above, not
                // the one OpenForExchange would save.
                using (ExportSettings l_objSettings = new ExportSettings(false, "LIVE EXCHANGE"))
                    Assert.Equal("Exchange 2010 SP2", Dialog.Get<ComboBox>(ServerPage(l_objSettings), "comBxExchangeVersion").SelectedItem);
            });
        }

        [Fact]
        public void AnExportedDistributionListKeepsItsMembers()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            // This job skips the dialog and has no Destination. The target comes from MailboxMap,
            // and ItemsOf hands the runner each folder's items from the mailbox read above.
            ExportJob l_objJob = new ExportJob { ExportAs = "EXCHANGE", ItemsOf = f => l_objMailbox.Items[f] };
            l_objJob.Folders.Add(TestMailbox.Folder(l_objMailbox, "Contacts"));
            // The map key joins the reader ID and the mailbox ID with an underscore. The value is
            // the destination mailbox's credentials.
            l_objJob.MailboxMap[MailboxReader.READER_ID + "_" + l_objMailbox.ID.m_strMailboxID] = new TORTEZA.Writer.SysWriterCommon.Credentials("john.doe@example.com", "john");
            ExportRunner.Run(l_objJob);

            // Every XML file written under the destination's folder is read back as an item.
            // Single requires exactly one distribution list among them.
            DistListItem l_objList = Directory.GetFiles(Path.Combine(m_strStore, "john.doe@example.com"), "*.xml", SearchOption.AllDirectories)
                .Select(f => MailboxReader.ReadItem(f, new FolderID())).OfType<DistListItem>().Single();
            // Both the member addresses and their order must survive the export.
            Assert.Equal(new[] { "john.doe@example.com", "jane@roe.example.org" }, l_objList.Members.Select(m => m.EmailID));
        }

        [Fact]
        public void ExportingAFolderPutsItsItemsInTheMappedMailbox()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            using (ExportOptionView l_objView = OpenForExchange(l_objMailbox))
            {
                Map(MappingPage(l_objView), "john.doe@example.com");
                // The click saves into the settings file, so it is wrapped in KeepingSettings.
                // ExportCanceled staying false means the dialog accepted the mapping.
                Dialog.KeepingSettings(() => Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty));
                Assert.False(l_objView.ExportCanceled);

                // The job is built from the dialog's state and run separately. The two Inbox items
                // must then appear as two .eml files under the mapped mailbox's folder.
                ExportResult l_objResult = ExportRunner.Run(ExportDialogJob.Build(l_objView, f => l_objMailbox.Items[f]));
                Assert.Equal(2, l_objResult.Exported);
                Assert.Equal(2, Directory.GetFiles(Path.Combine(m_strStore, "john.doe@example.com"), "*.eml", SearchOption.AllDirectories).Length);
            }
        }
    }
}
