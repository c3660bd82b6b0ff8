// Stand-in for the Windows shell preview handler host (outside code, COM preview handlers that are not
// there under Mono): a file is shown as its text, a binary file as a placeholder line, and an object (an
// embedded message) as its mail file's text or its fields.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PreviewHandlers
{
    /// <summary>
    /// What to preview: an object (with the extension it would have as a file) or a file.
    /// </summary>
    public class PreviewParam
    {
        public object m_Preview_object;
        public string m_Preview_path;
        public string m_preview_extension;
    }

    /// <summary>
    /// Previews a file or an object in a read-only text box.
    /// </summary>
    public class MainPreviewControl : UserControl
    {
        private const int SNIFF_LENGTH = 8192;
        private readonly TextBox m_txtPreview = new TextBox();

        public MainPreviewControl()
        {
            m_txtPreview.Multiline = true;
            m_txtPreview.ReadOnly = true;
            m_txtPreview.ScrollBars = ScrollBars.Both;
            m_txtPreview.WordWrap = false;
            m_txtPreview.Dock = DockStyle.Fill;
            m_txtPreview.BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(m_txtPreview);
        }

        /// <summary>The text the control shows.</summary>
        public override string Text
        {
            get { return m_txtPreview.Text; }
            set { m_txtPreview.Text = value; }
        }

        /// <summary>
        /// Shows the file: its text, or a placeholder line for a binary file. False when there is no such file.
        /// </summary>
        public bool Preview_File(string p_strPath)
        {
            if (string.IsNullOrEmpty(p_strPath) || !File.Exists(p_strPath))
                return false;
            byte[] l_arrBytes = File.ReadAllBytes(p_strPath);
            if (Array.IndexOf(l_arrBytes, (byte)0, 0, Math.Min(l_arrBytes.Length, SNIFF_LENGTH)) >= 0)
                Text = "No preview available for " + Path.GetFileName(p_strPath.Replace('\\', '/')) + " (" + l_arrBytes.Length + " bytes).";
            else
                Text = ReadText(l_arrBytes);
            return true;
        }

        /// <summary>
        /// Shows an object: the file it was read from when it names one (m_strEMLFilePath, or the path given),
        /// else its public text and date properties. False when there is nothing to show.
        /// </summary>
        public bool Preview_Object(PreviewParam p_objParam)
        {
            if (p_objParam == null)
                return false;
            object l_objItem = p_objParam.m_Preview_object;
            if (l_objItem == null)
                return Preview_File(p_objParam.m_Preview_path);
            string l_strFilePath = Convert.ToString(GetMember(l_objItem, "m_strEMLFilePath"));
            if (Preview_File(l_strFilePath))
                return true;
            StringBuilder l_sbText = new StringBuilder();
            foreach (PropertyInfo l_property in l_objItem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if ((l_property.PropertyType != typeof(string) && l_property.PropertyType != typeof(DateTime)) || l_property.GetIndexParameters().Length > 0)
                    continue;
                object l_objValue = l_property.GetValue(l_objItem, null);
                if (l_objValue == null || (l_objValue is DateTime && (DateTime)l_objValue == DateTime.MinValue) || Convert.ToString(l_objValue).Length == 0)
                    continue;
                l_sbText.Append(l_property.Name).Append(": ").Append(Convert.ToString(l_objValue)).Append("\r\n");
            }
            Text = l_sbText.ToString();
            return l_sbText.Length > 0;
        }

        private static object GetMember(object p_objItem, string p_strName)
        {
            PropertyInfo l_property = p_objItem.GetType().GetProperty(p_strName);
            if (l_property != null)
                return l_property.GetValue(p_objItem, null);
            FieldInfo l_field = p_objItem.GetType().GetField(p_strName);
            return l_field == null ? null : l_field.GetValue(p_objItem);
        }

        /// <summary>
        /// Decodes text: UTF-8 (with or without a byte-order mark), else Latin-1; line ends as the text box wants them.
        /// </summary>
        private static string ReadText(byte[] p_arrBytes)
        {
            string l_strText;
            try
            {
                l_strText = new UTF8Encoding(false, true).GetString(p_arrBytes);
            }
            catch (DecoderFallbackException)
            {
                l_strText = Encoding.GetEncoding(28591).GetString(p_arrBytes);
            }
            return l_strText.TrimStart('\uFEFF').Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
