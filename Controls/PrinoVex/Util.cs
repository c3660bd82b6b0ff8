using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    /// <summary>Buttons of an alert.</summary>
    public enum Choice { OK }

    /// <summary>Icon of an alert.</summary>
    public enum IconType { Information }

    /// <summary>
    /// Message boxes in the product's style.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows the message with the product as caption and the chosen buttons and icon.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCompanyName, string p_strProductName, string p_strMessage, Choice p_choice, IconType p_iconType)
        {
            return MessageBox.Show(p_strMessage, p_strProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
