// Stand-in for Microsoft.Office.Interop.Excel (the Excel host's Application, Workbooks, Workbook): a plain host with no
// Excel behind it. No Excel runs here, so Marshal.GetActiveObject never hands one of these out; the types only let the
// preview's clean-up code run.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks m_objWorkbooks = new Workbooks();

        /// <summary>The open workbooks.</summary>
        public Workbooks Workbooks { get { return m_objWorkbooks; } }
    }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> m_lstBooks = new List<Workbook>();

        public IEnumerator GetEnumerator() { return m_lstBooks.GetEnumerator(); }
    }

    public class Workbook
    {
        /// <summary>The workbook's file path.</summary>
        public string FullName { get; set; }

        /// <summary>Closes the workbook.</summary>
        public void Close(object p_objSaveChanges, object p_objFileName, object p_objRouteWorkbook)
        {
        }
    }
}
