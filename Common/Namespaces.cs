// Namespaces that the parts import but take nothing from. An empty namespace exists only in the
// compilation that declares it, so Directory.Build.props compiles this file into every project.
namespace SysCommon.Error { }
namespace TORTEZA.XmlMessagingLib { }
namespace TORTEZA.SysWriterCommon { }
namespace IWriterCommon { }
namespace Utility { }
