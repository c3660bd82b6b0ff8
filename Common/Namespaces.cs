// Namespaces that the parts import but take nothing from. An empty namespace exists only in the
// compilation that declares it, so Directory.Build.props compiles this file into every project.
namespace SysCommon.Error { }
namespace TORTEZA.XmlMessagingLib { }
namespace UI.MailPreview.SysWidget { }
namespace PreviewHandlers.Interfaces { }
namespace TORTEZA.SysMessagingItems.Headers { }
namespace TORTEZA.Write { }
namespace TORTEZA.Log { }
namespace Itenso.Rtf.Converter.Image { }
namespace Itenso.Rtf.Converter.Latex { }
namespace Itenso.Rtf.Converter.Text { }
namespace Itenso.Rtf.Converter.Rtf { }
namespace Itenso.Rtf.Interpreter { }
namespace Itenso.Rtf.Parser.Diag { }
