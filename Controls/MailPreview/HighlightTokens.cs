using System.Drawing;

// The mail-preview library is one library that the files reach under three names: SelriVel.UI.MailPreview
// (MailControl and its companions), CoreDataTree.UI.MailPreview (HighlightTokens, named in full there) and
// UI.MailPreview.SysWidget / MailPreview (only imported, see Common/Namespaces.cs). Each type is declared
// once; MailPreviewNames.cs lets every file reach both halves.
namespace CoreDataTree.UI.MailPreview
{
    /// <summary>
    /// Regular expression a highlight token is matched with.
    /// </summary>
    public enum RegularExpressionTemplate
    {
        Default,
        AllExceptNumbersAndSpecialCharacters
    }

    /// <summary>
    /// How a highlight token is searched for in a text.
    /// </summary>
    public enum SearchMode
    {
        Contains,
        WholeWord
    }

    /// <summary>
    /// A word or phrase to highlight (hit context) in a field or the body of the previewed item.
    /// </summary>
    public class HighlightTokens
    {
        /// <summary>Colour the hits are marked with.</summary>
        public Color objColor = Color.Yellow;

        /// <summary>How the value is looked for.</summary>
        public SearchMode objSearchMode = SearchMode.Contains;

        /// <summary>The text to highlight.</summary>
        public string value;

        /// <summary>Expression template the value is matched with.</summary>
        public RegularExpressionTemplate objRegexTemplate = RegularExpressionTemplate.Default;

        /// <summary>
        /// The expression that finds this token in a text.
        /// </summary>
        public System.Text.RegularExpressions.Regex GetRegex()
        {
            string l_strPattern = System.Text.RegularExpressions.Regex.Escape(value ?? string.Empty);
            if (objRegexTemplate == RegularExpressionTemplate.AllExceptNumbersAndSpecialCharacters)
                l_strPattern = l_strPattern.Replace("\\ ", "[^A-Za-z]*");
            if (objSearchMode == SearchMode.WholeWord)
                l_strPattern = "\\b" + l_strPattern + "\\b";
            return new System.Text.RegularExpressions.Regex(l_strPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
