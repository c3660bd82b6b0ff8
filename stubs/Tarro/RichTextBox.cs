// Stand-in for Tarro.Windows.Forms.RichTextBox (outside code): the files use it as a plain rich text box
// (text, RTF, colours, read-only), so it is the WinForms RichTextBox under Tarro's name.
namespace Tarro.Windows.Forms
{
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
    }
}
