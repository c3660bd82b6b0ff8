using System;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.Writer
{
    public delegate void ExportDriveFull();

    public delegate void ExportFailure(ItemInfo p_Info);

    public delegate void ExportSuccess(ItemInfo p_Info);

    public delegate void ExportFileNameChanged(ExportFileInfo p_Info);

    /// <summary>A writer of one export type: it gets each folder, then each item of it, then Release.</summary>
    public interface IWriter
    {
        bool DiskFullContinue { get; set; }
        event ExportDriveFull OnExportDriveFull;
        event ExportFailure OnExportFailure;
        event ExportSuccess OnExportSuccess;
        event ExportFileNameChanged onExportFileNameChanged;
        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        Guid GetWriterID();
        void RaiseOnExportDriveFull();
        void RaiseOnExportFailure(ItemInfo p_Info);
        void RaiseOnExportSuccess(ItemInfo p_Info);
        void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo);
        void Release();
    }

    /// <summary>The export events, the helpers that raise them and the writer's ID, for the writers that implement the rest.</summary>
    public abstract class WriterBase : IWriter
    {
        private readonly Guid m_objWriterID = Guid.NewGuid();

        /// <summary>Whether to go on after the destination drive was found full.</summary>
        public bool DiskFullContinue { get; set; }

        public event ExportDriveFull OnExportDriveFull;
        public event ExportFailure OnExportFailure;
        public event ExportSuccess OnExportSuccess;
        public event ExportFileNameChanged onExportFileNameChanged;

        public abstract bool AddFolder(Folder p_objFolder);

        public abstract bool AddItem(Folder p_objFolder, CreateParams p_objParams);

        public abstract void Release();

        public virtual Guid GetWriterID()
        {
            return m_objWriterID;
        }

        public virtual void RaiseOnExportDriveFull()
        {
            if (OnExportDriveFull != null)
                OnExportDriveFull();
        }

        public virtual void RaiseOnExportFailure(ItemInfo p_Info)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_Info);
        }

        public virtual void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_Info);
        }

        public virtual void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            if (onExportFileNameChanged != null)
                onExportFileNameChanged(p_objEptFileInfo);
        }
    }

    public abstract class IWriterFactory
    {
        public abstract IWriter CreateInstance(SysWriterCommon.CreateWriterParams p_objCreateParam);
    }

    /// <summary>One item handed to a writer, with where it goes.</summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem { get; set; }
        public string DestinationFolderPath { get; set; }
        public string DestinationFileNameWithoutExtension { get; set; }
        public string ShortFolderPath { get; set; }
        public string TempStorageFolderPath { get; set; }
        public PdfPageDetails pdfPageDetails { get; set; }
        public string HtmlContent { get; set; }
    }

    /// <summary>Asks the vCard writer to put every contact into the one file m_DestinationPath.</summary>
    public class CreateParamsEx : CreateParams
    {
        public string m_DestinationPath { get; set; }
    }

    public class PdfPageDetails
    {
        public string Font_Size { get; set; }
        public string Font_Color { get; set; }
        public string Font_Family { get; set; }
    }

    /// <summary>The kind of an exported item; the writers use two spellings, the second are aliases.</summary>
    public enum ItemType
    {
        EMAIL, CONTACT, DISTLIST, APPOINTMENT, TASK, NOTE, JOURNAL,
        Mail = EMAIL, Contact = CONTACT, Appointment = APPOINTMENT, Task = TASK, Note = NOTE, Journal = JOURNAL
    }

    /// <summary>The outcome of one item, sent with OnExportSuccess / OnExportFailure.</summary>
    public class ItemInfo
    {
        public string Subject { get; set; }
        public ItemType Type { get; set; }
        public string EmlPath { get; set; }
        public string SavedFilePath { get; set; }
        public string ReaderID { get; set; }
        public bool FileNameChanged { get; set; }
        public string OriginalFilePath { get; set; }
        public string FolderPath { get; set; }
        public string ErrorMsg { get; set; }
    }

    public class ExportFileInfo
    {
        public string OriginalFileName { get; set; }
        public string ChangedFileName { get; set; }
    }
}

namespace TORTEZA.Writer.SysWriterCommon
{
    public class CreateWriterParams
    {
        public string p_strPath { get; set; }
    }
}
