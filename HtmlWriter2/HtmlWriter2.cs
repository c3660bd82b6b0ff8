using System.Runtime.CompilerServices;
using TORTEZA.Writer;

// The program creates the HTML and PDF writers directly (HtmlManager is internal and has no factory).
[assembly: InternalsVisibleTo("MailExaminer")]

namespace HtmlWriter2
{
    /// <summary>Base of the HTML writer: HtmlManager writes the folders and items.</summary>
    public abstract class HtmlWriter2 : WriterBase
    {
    }
}
