using System;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace PSTWriter
{
    /// <summary>
    /// Base of the PST writers: the folder / item calls that a PST writer carries out, one item at a time or a
    /// folder's items at once.
    /// </summary>
    public abstract class PSTWriter : WriterBase
    {
        /// <summary>Adds each item of the folder; true when every one was written.</summary>
        public virtual bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
        {
            // Uses &= rather than &&, so every item is still attempted after one fails. An empty
            // array gives true.
            bool l_blnAllAdded = true;
            foreach (CreateParams l_objParams in p_objParams)
                l_blnAllAdded &= AddItem(p_objFolder, l_objParams);
            return l_blnAllAdded;
        }

        /// <summary>Adds each item of the folder; true when every one was written.</summary>
        public virtual bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
        {
            // Each item is wrapped in a CreateParams with only objGenericMsgItem set, then goes
            // through the overload above.
            return AddFolderItems(p_objFolder, Array.ConvertAll(p_objItems, i => new CreateParams { objGenericMsgItem = i }));
        }
    }

    /// <summary>How a PST writer opens its file: append to an existing PST, or create a new one.</summary>
    public enum Mode
    {
        APPEND,
        CREATE
    }

    /// <summary>Why a PST writer could not start or go on.</summary>
    public enum PSTErrorCode
    {
        PathNull,
        SessionNull,
        ObjectNull
    }

    public class PSTWriterException : Exception
    {
        public PSTErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// The message carries the code's name, e.g. "PST writer: SessionNull".
        /// </summary>
        public PSTWriterException(PSTErrorCode p_objErrorCode) : base("PST writer: " + p_objErrorCode)
        {
            ErrorCode = p_objErrorCode;
        }
    }

    /// <summary>
    /// The 45L literal keeps the product in long: 45 × 1024³ = 48318382080 bytes, which is beyond
    /// int.
    /// </summary>
    public static class CommonMessageLiterals
    {
        /// <summary>Size (bytes) at which a PST is split when no other limit is given: 45 GB, as for Outlook 2010 - 2016.</summary>
        public const long PSTMaxFileSizeLimit = 45L * 1024 * 1024 * 1024;
    }
}
