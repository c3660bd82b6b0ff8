// Namespaces that the parts import but take nothing from. An empty namespace exists only in the
// compilation that declares it, so Directory.Build.props compiles this file into every project.
namespace SysCommon.Error { }
namespace TORTEZA.XmlMessagingLib { }
namespace Commonfunctions { }
namespace ExportOptions { }
namespace Search { }
namespace SysLocal { }
namespace SYSLocalLibrary.Processes { }
namespace SysMessagingItems.BusinessLogic { }
namespace SysMessagingItems.Classes.MAPIStore { }
namespace SysMessagingItems.Classes.ToolStripControl { }
namespace ManageExchangeCredentials { }
namespace ADExchangeManager.Exchange { }
namespace MailExaminerCommon { }
namespace ExportModule.DAO { }
namespace ExportModule.Columns { }
namespace ExportModule.Source.ExportItem { }
namespace GalneVan.Tools.SysControl { }
namespace GalneVan.Tools.SysLinkLabel { }
namespace GalneVan.Tools.SysListBox { }
namespace TORTEZA.SysWriterCommon { }
namespace TORTEZA.Writer.SysWriterCommon.Interface { }
namespace TORTEZA.Writer.SysWriterCommon.Exchange { }
namespace Aspose.Email.Tools.Verifications { }
