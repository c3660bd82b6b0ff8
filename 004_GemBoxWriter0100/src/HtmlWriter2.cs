using System;
using System.Runtime.CompilerServices;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

// The program creates the HTML and PDF writers directly (HtmlManager is internal and has no factory).
[assembly: InternalsVisibleTo("MailExaminer")]

namespace HtmlWriter2
{
    /// <summary>
    /// Base of the HTML writer: the IWriter contract, with the export events and the helpers that raise them.
    /// HtmlManager writes the folders and items.
    /// </summary>
    public abstract class HtmlWriter2 : IWriter
    {
        /// <summary>While false the converters write nothing (a full drive stops the export).</summary>
        public bool DiskFullContinue { get; set; }

        public event ExportDriveFull OnExportDriveFull;
        public event ExportFailure OnExportFailure;
        public event ExportSuccess OnExportSuccess;
        public event ExportFileNameChanged onExportFileNameChanged;

        public abstract bool AddFolder(Folder p_objFolder);

        public abstract bool AddItem(Folder p_objFolder, CreateParams p_objParams);

        public abstract Guid GetWriterID();

        public abstract void Release();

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
}
