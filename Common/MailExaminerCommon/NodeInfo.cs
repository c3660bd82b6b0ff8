namespace TORTEZA.MailExaminerCommon
{
    /// <summary>What a node of a folder tree stands for.</summary>
    public enum NodeType
    {
        VMFileNode,
        FileNode,
        Mailbox,
        Folder
    }

    /// <summary>The Tag of a folder tree node: its kind, the folder object, and the mailbox file it came from.</summary>
    public class NodeInfo
    {
        public NodeType Nodetype;
        public object Fldr;
        public string FilePath;
    }
}
