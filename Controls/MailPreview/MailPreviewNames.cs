// The files name the mail-preview types through either half of the library (SelriVel.UI.MailPreview or
// CoreDataTree.UI.MailPreview), whichever they import. These two aliases make the other half's type visible
// by its simple name. Compiled by Controls and linked into every project that compiles such files.
global using HighlightTokens = CoreDataTree.UI.MailPreview.HighlightTokens;
global using MailControl = SelriVel.UI.MailPreview.MailControl;
