using System;
using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>The buttons of an alert.</summary>
    public enum Choice
    {
        OK,
        YESNO
    }

    /// <summary>The icon of an alert; Question and QUESTION are both spelt in the forms.</summary>
    public enum IconType
    {
        Error,
        Information,
        Question,
        QUESTION = Question,
        CriticalError,
        STInformation
    }

    /// <summary>The toolkit's message box.</summary>
    public static class SysUtil
    {
        /// <summary>When set, alerts are handed to it instead of a modal box (it returns the answer); a host without a user sets it.</summary>
        public static Func<string, Choice, IconType, DialogResult> AlertHandler;

        /// <summary>Shows p_strMessage titled with the company and product, with the buttons of p_Choice; returns the answer.</summary>
        public static DialogResult ShowAlert(string p_strCompany, string p_strProduct, string p_strMessage, Choice p_Choice, IconType p_IconType)
        {
            if (AlertHandler != null)
                return AlertHandler(p_strMessage, p_Choice, p_IconType);
            MessageBoxIcon l_objIcon;
            switch (p_IconType)
            {
                case IconType.Error:
                case IconType.CriticalError:
                    l_objIcon = MessageBoxIcon.Error;
                    break;
                case IconType.Question:
                    l_objIcon = MessageBoxIcon.Question;
                    break;
                default:
                    l_objIcon = MessageBoxIcon.Information;
                    break;
            }
            return MessageBox.Show(p_strMessage, (p_strCompany + " " + p_strProduct).Trim(), p_Choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, l_objIcon);
        }
    }
}
