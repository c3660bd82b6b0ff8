using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace MailExaminer
{
    /// <summary>What to export: the export type (the name of an ExportAs value), where to, and which folders and items.</summary>
    public class ExportJob
    {
        public string ExportAs;
        public string Destination;
        public List<Folder> Folders = new List<Folder>();
        public Func<Folder, IEnumerable<GenericMessageItem>> ItemsOf;
        /// <summary>All contacts into one vCard file (the dialog's "merge vCard" box).</summary>
        public bool MergeVCard;
        /// <summary>Page layout of a PDF export.</summary>
        public PDFSettings2 PdfSettings;
        /// <summary>The PST to add to ("Existing PST"); a new PST ("PST") is made in Destination, named after the mailbox.</summary>
        public string PstFilePath;
        /// <summary>Size (bytes) at which a PST export goes on in "name (1).pst", ...; 0 for the writer's default.</summary>
        public long PstMaxSize;
        /// <summary>Each folder goes under its parent folders in the mailbox (else straight under the destination); a PST keeps them.</summary>
        public bool MaintainFolderHierarchy = true;
        /// <summary>PDF: all items into one file, the mailbox's name, in Destination (the dialog's "Create a single PDF").</summary>
        public bool MergePdf;
        /// <summary>PST: contact folders go into the store's own Contacts folder.</summary>
        public bool ExportToDefaultContactFolder;
        /// <summary>Exchange / Office 365: the destination mailbox (address, password) of each source mailbox ("readerId_mailboxId").</summary>
        public Dictionary<string, Credentials> MailboxMap = new Dictionary<string, Credentials>();
        /// <summary>Exchange / Office 365: the administrator that logs on for every mailbox (impersonation), else null.</summary>
        public Credentials ExchangeAdmin;
        /// <summary>Told the folder being exported.</summary>
        public Action<string> Progress;
    }

    /// <summary>How an export ended: the items written and those that failed.</summary>
    public class ExportResult
    {
        public int Exported;
        public List<ItemInfo> Failed = new List<ItemInfo>();
        public bool DriveFull;
    }

    /// <summary>Runs the writer of an export type over folders and their items, as the writers expect to be driven.</summary>
    public static class ExportRunner
    {
        /// <summary>The writer factories by export type: assembly-qualified type names, created as plug-ins are.</summary>
        private static readonly Dictionary<string, string> s_dictFactories = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "vCard", "TORTEZA.VcardWriter.vCardWriterFactory, VcardWriter" },
            { "SingleVCard", "TORTEZA.VcardWriter.vCardWriterFactory, VcardWriter" },
            { "GmailCSV", "TORTEZA.GoogleCSV.GoogleCSVWriterFactory, GoogleCSVWriter" },
        };

        /// <summary>Creates the writer of the job's export type.</summary>
        public static IWriter CreateWriter(ExportJob p_objJob)
        {
            long l_lPstMaxSize = p_objJob.PstMaxSize > 0 ? p_objJob.PstMaxSize : PSTWriter.CommonMessageLiterals.PSTMaxFileSizeLimit;
            switch (p_objJob.ExportAs)
            {
                case "HTML":
                    return new HtmlWriter2.HtmlManager(p_objJob.Destination) { DiskFullContinue = true };
                case "PDF":
                    return new HtmlWriter2.PdfManager(p_objJob.Destination, p_objJob.PdfSettings) { DiskFullContinue = true };
                case "MSG":
                    return new MSGWriter.MailToMSGConverter(p_objJob.Destination);
                case "EML":
                    return new MSGWriter.EmlWriter(p_objJob.Destination);
                case "PST":
                    return new PSTWriter.RedemptionWriter(PSTWriter.Mode.CREATE, p_objJob.Destination.TrimEnd('\\', '/') + "\\" + FileNameOf(p_objJob) + ".pst", l_lPstMaxSize);
                case "Existing PST":
                    return new PSTWriter.RedemptionWriter(PSTWriter.Mode.APPEND, Path.GetDirectoryName(p_objJob.PstFilePath) + "\\" + Path.GetFileName(p_objJob.PstFilePath), l_lPstMaxSize);
                case "EXCHANGE":
                case "Office365":
                    return new ExchangeMailboxWriter(p_objJob);
                default:
                    return CreateWriter(p_objJob.ExportAs, p_objJob.Destination);
            }
        }

        /// <summary>Creates a plug-in writer through its factory.</summary>
        public static IWriter CreateWriter(string p_strExportAs, string p_strDestination)
        {
            string l_strFactory;
            if (!s_dictFactories.TryGetValue(p_strExportAs, out l_strFactory))
                throw new NotSupportedException("No writer for export type " + p_strExportAs);
            IWriterFactory l_objFactory = (IWriterFactory)Activator.CreateInstance(Type.GetType(l_strFactory, true), true);
            return l_objFactory.CreateInstance(new CreateWriterParams { p_strPath = p_strDestination });
        }

        public static ExportResult Run(ExportJob p_objJob)
        {
            if (p_objJob.MergePdf && p_objJob.ExportAs == "PDF")
                return RunIntoOnePdf(p_objJob);
            ExportResult l_objResult = new ExportResult();
            if (!string.IsNullOrEmpty(p_objJob.Destination))
                Directory.CreateDirectory(p_objJob.Destination);
            IWriter l_objWriter = CreateWriter(p_objJob);
            int l_iReported = 0;
            l_objWriter.OnExportSuccess += delegate (ItemInfo p_Info) { l_objResult.Exported++; l_iReported++; };
            l_objWriter.OnExportFailure += delegate (ItemInfo p_Info) { l_objResult.Failed.Add(p_Info); l_iReported++; };
            l_objWriter.OnExportDriveFull += delegate () { l_objResult.DriveFull = true; };
            l_objWriter.onExportFileNameChanged += delegate (ExportFileInfo p_Info) { };
            bool l_blMerge = p_objJob.MergeVCard || string.Equals(p_objJob.ExportAs, "SingleVCard", StringComparison.OrdinalIgnoreCase);
            string l_strTemp = Path.Combine(Path.GetTempPath(), "MailExaminer", l_objWriter.GetWriterID().ToString());
            Directory.CreateDirectory(l_strTemp);
            try
            {
                foreach (Folder l_objSource in p_objJob.Folders)
                {
                    if (p_objJob.Progress != null)
                        p_objJob.Progress(l_objSource.m_folderPath);
                    Folder l_objFolder = Placed(p_objJob, l_objSource);
                    l_objWriter.AddFolder(l_objFolder);
                    string l_strFolderPath = (p_objJob.Destination ?? "").TrimEnd('\\', '/') + "\\" + l_objFolder.m_folderPath.Trim('\\');
                    foreach (GenericMessageItem l_objItem in p_objJob.ItemsOf(l_objSource))
                    {
                        CreateParams l_objParams = l_blMerge ? new CreateParamsEx { m_DestinationPath = p_objJob.Destination } : new CreateParams();
                        l_objParams.objGenericMsgItem = l_objItem;
                        l_objParams.DestinationFolderPath = l_strFolderPath;
                        l_objParams.ShortFolderPath = l_strFolderPath;
                        l_objParams.TempStorageFolderPath = l_strTemp;
                        ItemInfo l_objInfo = new ItemInfo { Subject = SubjectOf(l_objItem), FolderPath = l_objSource.m_folderPath, ReaderID = l_objSource.m_objFolderID.m_objMailboxId.m_strReaderID };
                        l_objParams.DestinationFileNameWithoutExtension = string.IsNullOrEmpty(l_objInfo.Subject) ? "Untitled" : l_objInfo.Subject;
                        int l_iReportedBefore = l_iReported;
                        bool l_blDone;
                        try
                        {
                            l_blDone = l_objWriter.AddItem(l_objFolder, l_objParams);
                        }
                        catch (Exception l_objEx)
                        {
                            l_blDone = false;
                            l_objInfo.ErrorMsg = l_objEx.Message;
                        }
                        if (l_iReported != l_iReportedBefore)
                            continue; // the writer reported the item itself
                        if (l_blDone)
                            l_objWriter.RaiseOnExportSuccess(l_objInfo);
                        else
                            l_objWriter.RaiseOnExportFailure(l_objInfo);
                    }
                }
            }
            finally
            {
                l_objWriter.Release();
            }
            return l_objResult;
        }

        /// <summary>The folder as the writer is to place it: a PST's contact folder into the store's own Contacts folder when
        /// asked; any other export's folder straight under the destination when the hierarchy is not kept.</summary>
        private static Folder Placed(ExportJob p_objJob, Folder p_objFolder)
        {
            string l_strPath = p_objFolder.m_folderPath;
            if (p_objJob.ExportAs.EndsWith("PST"))
            {
                if (p_objJob.ExportToDefaultContactFolder && p_objFolder.m_FolderType == FolderType.Contact)
                    l_strPath = "Contacts";
            }
            else if (!p_objJob.MaintainFolderHierarchy)
                l_strPath = p_objFolder.m_strFolderName;
            if (l_strPath == p_objFolder.m_folderPath)
                return p_objFolder;
            return new Folder
            {
                ExportType = p_objFolder.ExportType, m_FolderType = p_objFolder.m_FolderType, m_folderPath = l_strPath, m_objFolderID = p_objFolder.m_objFolderID,
                m_parentFolderID = p_objFolder.m_parentFolderID, m_strFolderName = p_objFolder.m_strFolderName, m_strMailboxName = p_objFolder.m_strMailboxName,
            };
        }

        /// <summary>Writes each item's PDF into a working folder, then joins their pages, in the order written, into one file
        /// in the destination named after the mailbox.</summary>
        private static ExportResult RunIntoOnePdf(ExportJob p_objJob)
        {
            string l_strDestination = p_objJob.Destination;
            string l_strParts = Path.Combine(Path.GetTempPath(), "MailExaminer", Guid.NewGuid().ToString("N"));
            ExportResult l_objResult;
            p_objJob.MergePdf = false;
            p_objJob.Destination = l_strParts;
            try
            {
                l_objResult = Run(p_objJob);
            }
            finally
            {
                p_objJob.MergePdf = true;
                p_objJob.Destination = l_strDestination;
            }
            FileInfo[] l_arrParts = new DirectoryInfo(l_strParts).GetFiles("*.pdf", SearchOption.AllDirectories).OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.FullName).ToArray();
            if (l_arrParts.Length > 0)
            {
                using (PdfDocument l_objJoined = new PdfDocument())
                {
                    l_objJoined.Options.NoCompression = true;
                    l_objJoined.Options.CompressContentStreams = false; // as the PDF writer does: compressed streams fail their zlib check under Mono
                    foreach (FileInfo l_objPart in l_arrParts)
                        using (PdfDocument l_objPdf = PdfReader.Open(l_objPart.FullName, PdfDocumentOpenMode.Import))
                            foreach (PdfPage l_objPage in l_objPdf.Pages)
                                l_objJoined.AddPage(l_objPage);
                    l_objJoined.Save(Path.Combine(l_strDestination, FileNameOf(p_objJob) + ".pdf"));
                }
            }
            Directory.Delete(l_strParts, true);
            return l_objResult;
        }

        /// <summary>The name of an export into one file: the exported mailbox's, else "Export".</summary>
        private static string FileNameOf(ExportJob p_objJob)
        {
            string l_strMailbox = p_objJob.Folders.Count > 0 ? p_objJob.Folders[0].m_strMailboxName : null;
            return string.IsNullOrEmpty(l_strMailbox) ? "Export" : l_strMailbox;
        }

        private static string SubjectOf(GenericMessageItem p_objItem)
        {
            foreach (string l_strName in new[] { "Subject", "FullName", "FileAs", "FileName" })
            {
                System.Reflection.PropertyInfo l_objProperty = p_objItem.GetType().GetProperty(l_strName);
                string l_strValue = l_objProperty == null ? null : Convert.ToString(l_objProperty.GetValue(p_objItem, null));
                if (!string.IsNullOrEmpty(l_strValue))
                    return l_strValue;
            }
            return null;
        }
    }
}
